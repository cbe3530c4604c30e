// Stand-in for the studio platform's plug-in loader service: here the plug-ins are the loaded assemblies that the
// plug-in registry scans, so there is nothing more to load.
namespace Garletor.Desktop.Platform.PluginManagement
{
    public class PluginLoaderService : IPluginLoaderService
    {
    }
}
