// Stand-in for the studio platform's product contract: the plug-ins the product requires and whether others may load.
namespace Garletor.Core.PluginFramework
{
    public interface IProduct
    {
        PluginId[] RequiredPlugins { get; }

        bool AllowThirdPartyPlugins { get; }
    }
}
