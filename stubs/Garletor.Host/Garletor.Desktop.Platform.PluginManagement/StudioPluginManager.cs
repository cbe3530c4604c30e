// Stand-in for the studio platform's plug-in manager: holds the plug-in registry and the container of the running
// studio (the platform module hands it the container).
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public static class StudioPluginManager
    {
        public static IPluginRegistry PluginRegistry { get; } = new PluginRegistry();

        public static IContainer Container { get; set; }

        public static T Resolve<T>() where T : class => Container.GetInstance<T>();
    }
}
