// Stand-in for the studio platform's logger factory of the plug-ins.
using Garletor.Desktop.IntegrationApi.Interfaces;

namespace Garletor.Desktop.IntegrationApi.Internal
{
    public class PluginLoggerFactory : IPluginLoggerFactory
    {
    }
}
