// Stand-in for the studio platform's plug-in registry: the extensions of each extension point.
using System;
using System.Collections.Generic;

namespace Garletor.Core.PluginFramework
{
    public interface IPluginRegistry
    {
        IExtensionPoint GetExtensionPoint<TExtensionAttribute>() where TExtensionAttribute : ExtensionAttribute;

        IList<IPlugin> Plugins { get; }
    }

    public interface IExtensionPoint
    {
        IEnumerable<IExtension> Extensions { get; }
    }

    public interface IExtension
    {
        Type ExtensionType { get; }

        ExtensionAttribute ExtensionAttribute { get; }

        object CreateInstance();
    }
}
