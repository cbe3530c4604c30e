// Stand-in for the studio platform's builder of command lines for external programs.
using Garletor.Platform.Interfaces.CommandLine;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    public class ExternalCommandLineBuilder : IExternalCommandLineBuilder
    {
    }
}
