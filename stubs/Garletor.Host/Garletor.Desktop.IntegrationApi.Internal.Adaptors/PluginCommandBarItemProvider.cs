// Stand-in for the studio platform's provider of the plug-ins' command bar items.
using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    public class PluginCommandBarItemProvider : IPluginCommandBarItemsProvider
    {
    }
}
