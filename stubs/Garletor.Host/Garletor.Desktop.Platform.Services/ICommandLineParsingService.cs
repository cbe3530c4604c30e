// Stand-in for the studio platform's command line service, which the launcher hands to the studio.
namespace Garletor.Desktop.Platform.Services
{
    public interface ICommandLineParsingService
    {
    }
}
