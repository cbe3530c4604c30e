// Stand-in for the studio platform's plug-in loader service, which the launcher hands to the studio.
namespace Garletor.Desktop.Platform.PluginManagement
{
    public interface IPluginLoaderService
    {
    }
}
