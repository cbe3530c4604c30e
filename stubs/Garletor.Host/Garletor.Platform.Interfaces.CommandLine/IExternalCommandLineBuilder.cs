// Stand-in for the studio platform's contract of the builder of command lines for external programs.
namespace Garletor.Platform.Interfaces.CommandLine
{
    public interface IExternalCommandLineBuilder
    {
    }
}
