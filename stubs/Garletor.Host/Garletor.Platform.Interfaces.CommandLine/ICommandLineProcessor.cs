// Stand-in for the studio platform's contract of a processor of the studio's command line options.
namespace Garletor.Platform.Interfaces.CommandLine
{
    public interface ICommandLineProcessor
    {
    }
}
