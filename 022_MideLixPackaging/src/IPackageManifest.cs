/*
 * Read-only manifest view; PackageManifest implements it over parsed JSON, with Location holding
 * the package path, or null for a loose manifest.
 */
using System.Collections.Generic;

namespace MideLix.Packaging
{
    public interface IPackageManifest
    {
        string PluginName { get; }

        string Version { get; }

        string Description { get; }

        string Author { get; }

        string EntryAssembly { get; }

        string Location { get; }

        IRequiredProduct RequiredProduct { get; }

        IEnumerable<string> Files { get; }
    }
}
