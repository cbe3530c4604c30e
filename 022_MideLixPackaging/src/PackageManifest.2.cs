using System.Collections.Generic;

namespace MideLix.Packaging
{
    internal class PackageManifest : IPackageManifest
    {
        private readonly PackageManifestJson _packageJson;

        public PackageManifest(PackageManifestJson packageJson, string location)
        {
            _packageJson = packageJson;
            Location = location;
        }

        public string PluginName => _packageJson.PluginName;

        public string Version => _packageJson.Version;

        public string Description => _packageJson.Description;

        public string Author => _packageJson.Author;

        public IRequiredProduct RequiredProduct => _packageJson.RequiredProduct;

        public string EntryAssembly => _packageJson.EntryAssembly;

        public IEnumerable<string> Files => _packageJson.Files;

        public string Location { get; private set; }
    }
}
