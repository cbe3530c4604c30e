/*
 * Runs the plug-in packer through a full round trip and two failure cases. Each test builds a
 * fresh temp folder holding a manifest and the one file it lists, packs that into a package, and
 * signs it where needed with the PFX from the data folder under the test assembly's base
 * directory. Verify is checked against the same certificate for Success, NotSigned and Tampered,
 * and a signed package is also read back and unpacked. Dispose deletes the temp folder after each
 * test.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using MideLix.Packaging;
using Xunit;

namespace MideLix.Packaging.Tests
{
    public class PackerTests : IDisposable
    {
        private const string Password = "test";
        /// <summary>
        /// xUnit creates one instance of the class per test, so every test gets its own folder and
        /// no two tests share files.
        /// </summary>
        private readonly string _work = Path.Combine(Path.GetTempPath(), "packerTests_" + Guid.NewGuid().ToString("N"));
        private readonly string _pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "signing.pfx");
        private readonly IDrarovexPacker _packer = DrarovexPackaging.Packer();

        public PackerTests()
        {
            Directory.CreateDirectory(Path.Combine(_work, "plugin"));
            File.WriteAllText(Path.Combine(_work, "plugin", "readme.txt"), "plug-in files");
            // The manifest lists readme.txt under Files. The assertions later read PluginName,
            // Version and RequiredProduct.MinVersion back from it.
            File.WriteAllText(Path.Combine(_work, "plugin", "packagemanifest.json"),
                "{ \"PluginName\": \"Sample\", \"Version\": \"1.2.3\", \"Author\": \"Tests\", " +
                "\"RequiredProduct\": { \"Name\": \"Studio\", \"MinVersion\": \"17.0\" }, \"Files\": [ \"readme.txt\" ] }");
        }

        public void Dispose() => Directory.Delete(_work, true);

        /// <summary>
        /// Each read loads a new certificate object from the PFX, using the same password that Sign
        /// uses.
        /// </summary>
        private X509Certificate2 Certificate => new X509Certificate2(_pfx, Password);

        private string Pack() => _packer.Pack(Path.Combine(_work, "plugin", "packagemanifest.json"), _work);

        [Fact]
        public void PacksSignsVerifiesReadsAndUnpacks()
        {
            var package = Pack();
            _packer.Sign(package, _pfx, Password);

            Assert.Equal(VerificationResult.Success, _packer.Verify(package, Certificate));
            var manifest = _packer.ReadPackage(package);
            Assert.Equal("Sample", manifest.PluginName);
            Assert.Equal("17.0", manifest.RequiredProduct.MinVersion);
            Assert.Equal(package, manifest.Location);

            _packer.Unpack(package, Path.Combine(_work, "out"));
            Assert.Equal("plug-in files", File.ReadAllText(Path.Combine(_work, "out", "readme.txt")));
            Assert.Equal("1.2.3", _packer.ReadManifest(Path.Combine(_work, "out", "packagemanifest.json")).Version);
        }

        [Fact]
        public void AnUnsignedPackageIsNotSigned()
        {
            Assert.Equal(VerificationResult.NotSigned, _packer.Verify(Pack(), Certificate));
        }

        [Fact]
        public void AChangedPartIsTampered()
        {
            var package = Pack();
            _packer.Sign(package, _pfx, Password);
            // This appends one byte to readme.txt inside the already signed archive. Disposing
            // both usings writes the change back, so Verify sees content that no longer matches
            // the signature.
            using (var zip = ZipFile.Open(package, ZipArchiveMode.Update))
            using (var stream = zip.GetEntry("readme.txt").Open())
            {
                stream.Seek(0, SeekOrigin.End);
                stream.WriteByte((byte)'!');
            }

            Assert.Equal(VerificationResult.Tampered, _packer.Verify(package, Certificate));
        }
    }
}
