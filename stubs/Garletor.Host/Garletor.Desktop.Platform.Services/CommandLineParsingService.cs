// Stand-in for the studio platform's command line service (the studio stand-in takes no command line options).
namespace Garletor.Desktop.Platform.Services
{
    public class CommandLineParsingService : ICommandLineParsingService
    {
    }
}
