// Stand-in for the studio platform's contract of the product's rule on turning plug-ins off and on.
namespace Garletor.Core.PluginFramework
{
    public interface IPluginStateHandler
    {
        bool CanDisable(IPlugin plugin);

        bool CanEnable(IPlugin plugin);
    }
}
