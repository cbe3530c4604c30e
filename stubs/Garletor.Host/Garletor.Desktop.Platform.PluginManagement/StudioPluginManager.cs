// Stand-in for the studio platform's plug-in manager: holds the plug-in registry of the running studio.
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public static class StudioPluginManager
    {
        public static IPluginRegistry PluginRegistry { get; } = new PluginRegistry();
    }
}
