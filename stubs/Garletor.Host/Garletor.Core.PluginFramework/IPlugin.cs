// Stand-in for the studio platform's plug-in contract.
namespace Garletor.Core.PluginFramework
{
    public interface IPlugin
    {
        PluginId Id { get; }
    }
}
