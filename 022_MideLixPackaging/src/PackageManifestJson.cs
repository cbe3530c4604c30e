/*
 * Settable shape that Newtonsoft.Json fills from packagemanifest.json; keys missing from the JSON
 * leave their property null, and Files drives packing and unpacking.
 */
using System.Collections.Generic;

namespace MideLix.Packaging
{
    internal class PackageManifestJson
    {
        public string PluginName { get; set; }

        public string Version { get; set; }

        public string Description { get; set; }

        public string Author { get; set; }

        public RequiredProduct RequiredProduct { get; set; }

        public string EntryAssembly { get; set; }

        public List<string> Files { get; set; }
    }
}
