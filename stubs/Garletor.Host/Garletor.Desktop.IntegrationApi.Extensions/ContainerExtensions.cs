// Stand-in for the studio platform's container helpers for modules.
using System;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.DI;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    public static class ContainerExtensions
    {
        /// <summary>Registers each window of the module's assembly under the IWindow&lt;T&gt; it implements.</summary>
        public static void AutoRegisterWindows(this IContainer container, IModule module)
        {
            foreach (var type in PluginRegistry.LoadableTypes(module.GetType().Assembly).Where(t => t.IsClass && !t.IsAbstract))
            {
                foreach (var service in type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IWindow<>)))
                {
                    ((SimpleInjectorContainerWrapper)container).RegisterGeneric(service, type);
                }
            }
        }
    }
}
