// Stand-in for the studio platform's plug-in package: a zip package whose packagemanifest.json part
// (as 022 MideLix.Packaging packs it) names the plug-in and its version.
using System;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json.Linq;

namespace Garletor.Core.PluginFramework.PackageSupport
{
    /// <summary>
    /// Opens the zip read-only or for update and reads PluginName and Version from
    /// packagemanifest.json; Dispose closes the archive.
    /// </summary>
    public class PluginPackage : IDisposable
    {
        private const string ManifestEntry = "packagemanifest.json";

        private ZipArchive _archive;

        public PluginPackage(string path, FileAccess access)
        {
            _archive = new ZipArchive(File.Open(path, FileMode.Open, access), access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update);
            ZipArchiveEntry entry = _archive.GetEntry(ManifestEntry) ?? throw new InvalidDataException(path + " holds no " + ManifestEntry + ".");
            using (var reader = new StreamReader(entry.Open()))
            {
                JObject manifest = JObject.Parse(reader.ReadToEnd());
                PackageManifest = new PluginPackageManifest((string)manifest["PluginName"], Version.Parse((string)manifest["Version"]));
            }
        }

        public PluginPackageManifest PackageManifest { get; }

        public void Dispose()
        {
            _archive?.Dispose();
            _archive = null;
        }
    }
}
