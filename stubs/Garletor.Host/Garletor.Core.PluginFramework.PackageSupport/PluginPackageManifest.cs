// Stand-in for the studio platform's plug-in package manifest: the plug-in's name and version.
using System;

namespace Garletor.Core.PluginFramework.PackageSupport
{
    public class PluginPackageManifest
    {
        public PluginPackageManifest(string plugInName, Version version)
        {
            PlugInName = plugInName;
            Version = version;
        }

        public string PlugInName { get; }

        public Version Version { get; }
    }
}
