// Stand-in for the studio platform's contract of the plug-ins' logger factory.
namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    public interface IPluginLoggerFactory
    {
    }
}
