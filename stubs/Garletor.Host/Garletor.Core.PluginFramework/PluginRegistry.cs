// Stand-in for the studio platform's plug-in registry: finds the extensions by scanning the loaded assemblies for the extension attribute;
// each loaded assembly that declares extensions is a plug-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Garletor.Core.PluginFramework
{
    public class PluginRegistry : IPluginRegistry
    {
        public IExtensionPoint GetExtensionPoint<TExtensionAttribute>() where TExtensionAttribute : ExtensionAttribute
        {
            var extensions = new List<IExtension>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                foreach (var type in LoadableTypes(assembly).Where(t => t.IsClass && !t.IsAbstract))
                {
                    var attribute = type.GetCustomAttribute<TExtensionAttribute>(false);
                    if (attribute != null)
                    {
                        extensions.Add(new Extension(type, attribute));
                    }
                }
            }
            return new ExtensionPoint(extensions);
        }

        public IList<IPlugin> Plugins => AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic && LoadableTypes(a).Any(t => t.IsClass && t.IsDefined(typeof(ExtensionAttribute), false)))
            .Select(a => (IPlugin)new Plugin(new PluginId(a.GetName().Name)))
            .ToList();

        /// <summary>
        /// Whether the type implements the service; false for a type that fails to load here (under Mono, one with a
        /// field of a WPF type).
        /// </summary>
        internal static bool Implements(Type type, Type service)
        {
            try
            {
                return service.IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>The types of the assembly that load here (under Mono, those that name no WPF type).</summary>
        internal static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private class ExtensionPoint : IExtensionPoint
        {
            public ExtensionPoint(IEnumerable<IExtension> extensions)
            {
                Extensions = extensions;
            }

            public IEnumerable<IExtension> Extensions { get; }
        }

        private class Extension : IExtension
        {
            public Extension(Type extensionType, ExtensionAttribute extensionAttribute)
            {
                ExtensionType = extensionType;
                ExtensionAttribute = extensionAttribute;
            }

            public Type ExtensionType { get; }

            public ExtensionAttribute ExtensionAttribute { get; }

            public object CreateInstance() => Activator.CreateInstance(ExtensionType);
        }
    }
}
