using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Drarovex.Chainer.Tests
{
    /// <summary>
    /// Runs the chainer as its own process on a suite written to a fresh folder, with the Windows Installer
    /// stand-in keeping its products in that folder.
    /// </summary>
    internal sealed class ChainerRun : IDisposable
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        public ChainerRun()
        {
            Folder = Path.Combine(Path.GetTempPath(), "chainer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public string Folder { get; }

        public string ProductsFile => Path.Combine(Folder, "products.txt");

        public string Log => File.ReadAllText(Path.Combine(Folder, "logs", "suite.log"));

        public static string TrackingFile => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Drarovex", "Chainer", "PackageTracking.xml");

        /// <summary>
        /// A suite with a new Id around the given elements; {data} in them is the test data folder.
        /// </summary>
        public string WriteSuite(string elements, string id = null)
        {
            suiteIds.Add(id = id ?? Guid.NewGuid().ToString("B"));
            var suite = $"<Suite Id='{id}' Version='1.0.0' Name='Test suite'>" +
                        elements.Replace("{data}", Path.Combine(Bin, "data")) + "</Suite>";
            File.WriteAllText(Path.Combine(Folder, "suite.xml"), suite);
            return Path.Combine(Folder, "suite.xml");
        }

        public int Run(string arguments, string program = "Drarovex.Chainer.exe")
        {
            var info = new ProcessStartInfo("mono", $"\"{Path.Combine(Bin, program)}\" {arguments}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Folder
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MSI_PRODUCTS_FILE"] = ProductsFile;
            using (var process = Process.Start(info))
            {
                Output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Runs a task of the suite silently, logging into the run's folder.
        /// </summary>
        public int RunTask(string task) => Run($"-task {task} -suite suite.xml -uilevel none -logdir logs");

        public string Output { get; private set; }

        /// <summary>
        /// Deletes the run's folder and takes its suites out of the machine's package tracking file.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(Folder, true);
            if (File.Exists(TrackingFile))
            {
                var tracking = XDocument.Load(TrackingFile);
                tracking.Root.Elements("Suite").Where(s => suiteIds.Contains((string)s.Attribute("Id"))).Remove();
                tracking.Save(TrackingFile);
            }
        }

        private readonly System.Collections.Generic.List<string> suiteIds = new System.Collections.Generic.List<string>();
    }
}
