/*
 * End-to-end tests that start the chainer as a separate Mono process through ChainerRun, each on a
 * suite written to a fresh folder. They judge the run by its exit code, its output, its log, the
 * products file named through MSI_PRODUCTS_FILE and the machine-wide package tracking file.
 * Package, PackageCode and UpgradeCode tie a suite entry for data/Package.msi to what the tests
 * expect after install: the product code at the start of a products line and the upgrade code as
 * the tracked package Id. Two tests compile small C# sources with CSharpCodeProvider: a collector
 * page loaded by a Collect step, and a program that holds the chainer's mutex before calling its
 * Main.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.CSharp;
using Xunit;

namespace Drarovex.Chainer.Tests
{
    public class ChainerTests
    {
        private const string Package = "<MsiPackage Name='Test' Path='{data}/Package.msi' Tracked='true' />";
        private const string PackageCode = "{7E1D2C3B-4A59-4F68-8B7A-6C5D4E3F2A10}";
        private const string UpgradeCode = "1f2e3d4c-5b6a-4978-8695-a4b3c2d1e0f9";

        [Fact]
        public void CommandLine_IsReadIntoOptionsAndBadOnesExitWithSyntaxError()
        {
            // ProgramOptions is exercised in-process, with Read parsing a whole command line from
            // a TextReader. The word remove maps to Removal and loglevel all maps to NLog Trace.
            // The suite path is made absolute against the current directory, and a quoted
            // Key=value pair lands in Properties with its quotes stripped.
            var options = new ProgramOptions();
            options.Read(new StringReader("-task remove -suite x/suite.xml -uilevel none -loglevel all Key=\"a b\""));
            Assert.Null(options.ErrorMessage);
            Assert.Equal(Task.TaskOperation.Removal, options.Task);
            Assert.Equal(UserInterfaceLevel.None, options.UILevel);
            Assert.Equal(NLog.LogLevel.Trace, options.LogLevel);
            Assert.Equal(Path.GetFullPath("x/suite.xml"), options.SuiteFilePath.ToString());
            Assert.Equal("a b", options.Properties["Key"]);

            // -? sets HelpRequested and puts the option list in HelpMessage.
            var help = new ProgramOptions();
            help.Read(new StringReader("-?"));
            Assert.True(help.HelpRequested);
            Assert.Contains("-task", help.HelpMessage);

            using (var run = new ChainerRun())
            {
                // Through the real process, -help exits 0 and prints the options. A -suite with no
                // value exits 1 with the missing-value message, and a task name the chainer does
                // not accept, here upgrade, also exits 1.
                Assert.Equal(0, run.Run("-help"));
                Assert.Contains("-suite", run.Output);
                Assert.Equal(1, run.Run("-task install -suite"));
                Assert.Contains("Missing required value for option '-suite'", run.Output);
                Assert.Equal(1, run.Run("-task upgrade -suite suite.xml"));
            }
        }

        [Fact]
        public void InstallThenRemove_GoesThroughTheInstallerAndTracksThePackage()
        {
            using (var run = new ChainerRun())
            {
                // The Id is passed to WriteSuite so the test can find this suite's tracking entry,
                // and so ChainerRun removes it on dispose.
                var id = Guid.NewGuid().ToString("B");
                run.WriteSuite(Package + "<Task Operation='install'><Package Name='Test' /></Task>" +
                               "<Task Operation='remove'><Package Name='Test' /></Task>", id);

                Assert.Equal(0, run.RunTask("install"));
                // After install the products file starts with the product code and a tab. The
                // tracking file has a Suite with this Id whose Package Id is the upgrade code, and
                // the per-package log Install-Test-*.log shows the InstallFiles action.
                Assert.StartsWith(PackageCode + "\t", File.ReadAllText(run.ProductsFile));
                var suite = XDocument.Load(ChainerRun.TrackingFile).Root.Elements("Suite").Single(s => (string)s.Attribute("Id") == id);
                Assert.Equal(UpgradeCode, (string)suite.Element("Package").Attribute("Id"));
                Assert.Contains("Action start: InstallFiles", File.ReadAllText(Directory.GetFiles(Path.Combine(run.Folder, "logs"), "Install-Test-*.log").Single()));

                // Remove empties the products file, drops the suite from tracking and records the
                // removal in the suite log.
                Assert.Equal(0, run.RunTask("remove"));
                Assert.Equal("", File.ReadAllText(run.ProductsFile));
                Assert.DoesNotContain(id, File.ReadAllText(ChainerRun.TrackingFile));
                Assert.Contains("Package 'Test' was successfully removed.", run.Log);
            }
        }

        [Fact]
        public void HigherVersionWithTheFeaturesInstalled_IsKept()
        {
            using (var run = new ChainerRun())
            {
                // Version 3 of Reboot.msi's product family (tracked by no other test), under another product code,
                // with its feature Main local.
                var higher = "{0A1B2C3D-4E5F-4061-8273-94A5B6C7D8E9}\t{8A9B0C1D-2E3F-4051-8263-748596A7B8C9}\t3.0.0\tTest Reboot\t\t" +
                             Path.Combine(ChainerRun.Bin, "data", "Reboot.msi") + "\tMain\n";
                // Seeded before any run, so install meets the higher version already present with
                // its feature installed.
                File.WriteAllText(run.ProductsFile, higher);
                run.WriteSuite("<MsiPackage Name='Test' Path='{data}/Reboot.msi' Tracked='true'><Property Name='ADDLOCAL'>Main</Property></MsiPackage>" +
                               "<Task Operation='install'><Package Name='Test' /></Task><Task Operation='remove'><Package Name='Test' /></Task>");

                // Both tasks succeed, yet the products file ends exactly as seeded: install added
                // no line and remove took the higher version's line out neither.
                Assert.Equal(0, run.RunTask("install"));
                Assert.Equal(0, run.RunTask("remove"));
                Assert.Equal(higher, File.ReadAllText(run.ProductsFile));
            }
        }

        [Fact]
        public void PrerequisiteCheckSilentStart_RunsTheChainerItNamesAndInstalls()
        {
            // PrerequisiteCheck starts ChainerName with ChainerSilentParameters and then its own arguments, -s among them.
            var settings = XDocument.Load(Path.Combine(ChainerRun.Bin, "data", "PrerequisiteCheck.exe.config")).Descendants("setting")
                .ToDictionary(s => (string)s.Attribute("name"), s => (string)s.Element("value"));
            using (var run = new ChainerRun())
            {
                run.WriteSuite(Package + "<Task Operation='install'><Package Name='Test' /></Task>");
                // Starts the program named by ChainerName directly, with the silent parameters
                // first, and judges success by the product code in the products file.
                Assert.Equal(0, run.Run(settings["ChainerSilentParameters"] + " -s -suite suite.xml -logdir logs", settings["ChainerName"]));
                Assert.StartsWith(PackageCode + "\t", File.ReadAllText(run.ProductsFile));
            }
        }

        [Fact]
        public void DetailLevels_ShowCollectPagesAsAllDoes()
        {
            // A page that finishes at once: it succeeds when the chainer put it in its window, else it cancels.
            var source = "using Drarovex.Common; public class Page : Drarovex.Chainer.DataCollection.CollectorControl {" +
                         " public override void Run(int step, Drarovex.Chainer.WorkflowDirection direction) {" +
                         " OnFinished(new Drarovex.Chainer.DataCollection.FinishedEventArgs(FindForm() != null ? TaskResult.Success : TaskResult.Cancel)); } }";
            using (var run = new ChainerRun())
            {
                var page = Path.Combine(run.Folder, "Page.dll");
                // Drarovex assemblies are referenced by full path in the test's bin folder and
                // framework ones by name; the page DLL goes into the run's folder, and that path
                // becomes the Collect step's Module.
                var options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", "Drarovex.Common.dll", "Drarovex.Chainer.Customisation.dll",
                    "Drarovex.Chainer.DataCollection.dll" }.Select(d => d.StartsWith("Drarovex") ? Path.Combine(ChainerRun.Bin, d) : d).ToArray(), page);
                using (var provider = new CSharpCodeProvider())
                {
                    Assert.False(provider.CompileAssemblyFromSource(options, source).Errors.HasErrors);
                }
                run.WriteSuite($"<Task Operation='install'><Collect Class='Page' Module='{page}' Description='Page' /></Task>");
                // Both detail levels exit 0, which with this page means it was placed in a form
                // each time and finished with Success.
                Assert.Equal(0, run.Run("-task install -suite suite.xml -uilevel fulldetails -logdir logs"));
                Assert.Equal(0, run.Run("-task install -suite suite.xml -uilevel nodetails -logdir logs"));
            }
        }

        [Fact]
        public void CommandStep_IsJudgedByItsConditions()
        {
            using (var run = new ChainerRun())
            {
                run.WriteSuite("<Task Operation='install'><Command>/bin/false</Command></Task>");
                // /bin/false exits with 1, and without SuccessIf the step is expected to fail,
                // giving task exit code 4.
                Assert.Equal(4, run.RunTask("install"));

                // SuccessIf accepts exit code 1, and Condition false skips the second command,
                // which the log shows as Skipped, so the task exits 0.
                run.WriteSuite("<Task Operation='install'><Command SuccessIf='Result.ExitCode == 1'>/bin/false</Command>" +
                               "<Command Condition='false'>/bin/false</Command></Task>");
                Assert.Equal(0, run.RunTask("install"));
                Assert.Contains("Step ended: Run a command: Skipped", run.Log);

                run.WriteSuite("<Task Operation='install'><Command>/no/such/program</Command></Task>");
                // A program path that does not exist also ends in 4, and the log names the path.
                Assert.Equal(4, run.RunTask("install"));
                Assert.Contains("'/no/such/program' is not an existing, valid program path.", run.Log);
            }
        }

        [Fact]
        public void CancelAndRebootResults_GiveTheirExitCodes()
        {
            using (var run = new ChainerRun())
            {
                // CancelledIf turns the first command's exit code 1 into a cancel: the task exits
                // 5 and stops before the second command, so the log has no 'Step 2 of 2'.
                run.WriteSuite("<Task Operation='install'><Command CancelledIf='Result.ExitCode == 1'>/bin/false</Command>" +
                               "<Command>/bin/true</Command></Task>");
                Assert.Equal(5, run.RunTask("install"));
                Assert.DoesNotContain("Step 2 of 2", run.Log);

                // A package that schedules a reboot succeeds and asks for a restart. Nobody is there to decline it,
                // so the chainer restarts the system through WMI, which Mono does not have: that ends in exit code 3.
                run.WriteSuite("<MsiPackage Name='Reboot' Path='{data}/Reboot.msi' /><Task Operation='install'><Package Name='Reboot' /></Task>");
                Assert.Equal(3, run.RunTask("install"));
                Assert.Contains("Package 'Reboot' was successfully installed. System reboot is required.", run.Log);
                Assert.Contains("Restarting Windows.", run.Log);
                Assert.Contains("NotImplementedException", run.Log);
            }
        }

        [Fact]
        public void SecondInstance_IsRefused()
        {
            // Mono's named mutexes are not shared between processes, so the first instance is this small program,
            // which holds the chainer's mutex and then runs the chainer's Main in its own process.
            var source = "using System.Reflection; using System.Threading; static class SecondInstance { static int Main() {" +
                         " using (new Mutex(true, \"Global\\\\Drarovex.Chainer\")) { var main = Assembly.LoadFrom(\"" +
                         Path.Combine(ChainerRun.Bin, "Drarovex.Chainer.exe") + "\").GetType(\"Drarovex.Chainer.Program\")" +
                         ".GetMethod(\"Main\", BindingFlags.NonPublic | BindingFlags.Static); return (int)main.Invoke(null, null); } } }";
            // GenerateExecutable produces a runnable exe in Bin, where ChainerRun.Run looks up the
            // program name it is given.
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(ChainerRun.Bin, "SecondInstance.exe") };
            using (var provider = new CSharpCodeProvider())
            {
                Assert.False(provider.CompileAssemblyFromSource(options, source).Errors.HasErrors);
            }
            using (var run = new ChainerRun())
            {
                run.WriteSuite(Package + "<Task Operation='install'><Package Name='Test' /></Task>");
                // The chainer's Main, run while its mutex is already held in the same process,
                // exits 2, logs the other-instance message and creates no products file, so
                // nothing was installed.
                Assert.Equal(2, run.Run("-task install -suite suite.xml -uilevel none -logdir logs", "SecondInstance.exe"));
                Assert.Contains("Another instance of the application is already running.", run.Log);
                Assert.False(File.Exists(run.ProductsFile));
            }
        }
    }
}
