// Stand-in for the studio platform's contract of the provider of the plug-ins' command bar items.
namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    public interface IPluginCommandBarItemsProvider
    {
    }
}
