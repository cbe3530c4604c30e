// Stand-in for the studio platform's plug-in manager: holds the plug-in registry and the container of the running
// studio (the platform module hands it the container; at the API's start the API's container and, once the exported
// types are in, the registry that container holds).
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Platform.PluginManagement
{
    public static class StudioPluginManager
    {
        public static IPluginRegistry PluginRegistry { get; private set; } = new PluginRegistry();

        public static IContainer Container { get; set; }

        public static void SetContainerAtAPIStart(IContainer container) => Container = container;

        public static void SetPluginRegistryAtAPI(IContainer container) => PluginRegistry = container.GetInstance<IPluginRegistry>();

        public static T Resolve<T>() where T : class => Container.GetInstance<T>();
    }
}
