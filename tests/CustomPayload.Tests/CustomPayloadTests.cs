/*
 * Runs the assembly's entry point in-process with name=value arguments and checks what it leaves
 * on disk. Each test gets its own temporary folder, created in the constructor and deleted with
 * its contents in Dispose. Payload builds a zip that holds a .sdlplugin package whose
 * packagemanifest.json gives a plug-in name and version. That zip is passed as SourceFile together
 * with Operation and TargetFolder, and InstalledVersion reads the installed package's manifest
 * back. Removal is checked by listing what remains under Packages and Unpacked.
 */
using System;
using System.IO;
using System.Text;
using CustomPayload;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace CustomPayload.Tests
{
    public class CustomPayloadTests : IDisposable
    {
        /// <summary>
        /// A new folder name comes from each instance, and xUnit creates one instance per test, so
        /// no two tests share files.
        /// </summary>
        private readonly string _work = Path.Combine(Path.GetTempPath(), "customPayloadTests_" + Guid.NewGuid().ToString("N"));

        public CustomPayloadTests()
        {
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            Directory.Delete(_work, true);
        }

        // Runs the program's Main with the given command line and returns its exit code.
        private static int Run(params string[] args)
        {
            // Main must return int for this unboxing cast to work, and the argument strings go in
            // as its single string[] parameter, wrapped in an object array.
            return (int)typeof(PluginDeploy).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        private static void WriteZip(string path, string entryName, byte[] content)
        {
            // Disposing the ZipOutputStream finishes the archive and also closes the file stream
            // it was given.
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry(entryName));
                zip.Write(content, 0, content.Length);
            }
        }

        // A plug-in package as the platform reads it, inside the payload zip that the installer hands over.
        private string Payload(string name, string version)
        {
            // For example, Payload("Alpha", "1.0.0") writes Alpha-1.0.0.sdlplugin with the
            // manifest {"PluginName":"Alpha","Version":"1.0.0"}. It then stores that as the entry
            // Alpha.sdlplugin, without the version, inside Alpha-1.0.0.zip, so the installed file
            // is expected to be named Alpha.sdlplugin.
            var package = Path.Combine(_work, name + "-" + version + ".sdlplugin");
            WriteZip(package, "packagemanifest.json", Encoding.UTF8.GetBytes("{\"PluginName\":\"" + name + "\",\"Version\":\"" + version + "\"}"));
            var payload = Path.Combine(_work, name + "-" + version + ".zip");
            WriteZip(payload, name + ".sdlplugin", File.ReadAllBytes(package));
            return payload;
        }

        private static string InstalledVersion(string package)
        {
            // This returns the whole manifest text, not just the version, so callers search it for
            // the quoted version string.
            using (var zip = new ZipFile(package))
            using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("packagemanifest.json"))))
                return reader.ReadToEnd();
        }

        [Fact]
        public void DeploysAPackageIntoAnEmptyTargetFolder()
        {
            var target = Path.Combine(_work, "Packages");

            // Packages does not exist before the run, so this also expects the program to create
            // the target folder.
            Assert.Equal(0, Run("Operation=plugin", "SourceFile=" + Payload("Alpha", "1.0.0"), "TargetFolder=" + target));

            Assert.Contains("\"1.0.0\"", InstalledVersion(Path.Combine(target, "Alpha.sdlplugin")));
        }

        [Theory]
        [InlineData("1.0.0", "1.2.0", "1.2.0")]
        [InlineData("2.0.0", "1.2.0", "2.0.0")]
        public void ReplacesAnInstalledPackageOnlyWithANewerOne(string installed, string offered, string expected)
        {
            var target = Path.Combine(_work, "Packages");
            Assert.Equal(0, Run("Operation=plugin", "SourceFile=" + Payload("Alpha", installed), "TargetFolder=" + target));

            // In the second row, offering 1.2.0 over an installed 2.0.0 must still exit with 0 and
            // leave 2.0.0 in place: an older package never replaces a newer one.
            Assert.Equal(0, Run("Operation=plugin", "SourceFile=" + Payload("Alpha", offered), "TargetFolder=" + target));

            Assert.Contains("\"" + expected + "\"", InstalledVersion(Path.Combine(target, "Alpha.sdlplugin")));
        }

        [Fact]
        public void RemovesTheNamedPackagesAndTheirUnpackedFolders()
        {
            // Each name gets Packages/<name>.sdlplugin and an Unpacked/<name> folder under _work.
            // The package files hold only the name as text, not a real package.
            foreach (var name in new[] { "Alpha", "Beta", "Gamma" })
            {
                Directory.CreateDirectory(Path.Combine(_work, "Unpacked", name));
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(_work, "Packages")).FullName, name + ".sdlplugin"), name);
            }

            // The plugins value is separated by semicolons. Missing has neither a file nor a
            // folder and must not make the run fail. Here TargetFolder is the parent of Packages
            // and Unpacked, not the package folder used by the plugin operation.
            Assert.Equal(0, Run("Operation=removeplugin", "plugins=Alpha;Beta;Missing", "TargetFolder=" + _work));

            Assert.Equal(new[] { "Gamma.sdlplugin" }, Array.ConvertAll(Directory.GetFiles(Path.Combine(_work, "Packages")), Path.GetFileName));
            Assert.Equal(new[] { "Gamma" }, Array.ConvertAll(Directory.GetDirectories(Path.Combine(_work, "Unpacked")), Path.GetFileName));
        }

        [Fact]
        public void AMissingSourceFileEndsWithTheErrorsHResult()
        {
            var target = Path.Combine(_work, "Packages");

            // The expected exit code is the HResult of a FileNotFoundException, not 0, so the
            // failure shows up in the process result.
            Assert.Equal(new FileNotFoundException().HResult, Run("Operation=plugin", "SourceFile=" + Path.Combine(_work, "none.zip"), "TargetFolder=" + target));

            // Directory.GetFiles throws if the folder is missing, so this also expects the target
            // folder to exist after the failed run.
            Assert.Empty(Directory.GetFiles(target));
        }
    }
}
