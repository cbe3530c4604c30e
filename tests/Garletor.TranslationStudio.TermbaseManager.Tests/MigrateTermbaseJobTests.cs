/*
 * Tests the termbase migration job against a shell script written into a per-test temporary
 * folder. The script either records its arguments, exits with an error or sleeps. From that the
 * tests check the command line, the progress message, and the failure and timeout errors. Context
 * records the last progress message and never asks for cancellation.
 */
using System;
using System.Diagnostics;
using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard;
using Xunit;

namespace Garletor.TranslationStudio.TermbaseManager.Tests
{
    /// <summary>
    /// The migration job runs part 010's command line; here a script stands in for the program.
    /// </summary>
    public class MigrateTermbaseJobTests : IDisposable
    {
        /// <summary>
        /// A GUID per test instance keeps each test's script and args file apart.
        /// </summary>
        private readonly string _work = Path.Combine(Path.GetTempPath(), "migrateJobTests_" + Guid.NewGuid().ToString("N"));

        public MigrateTermbaseJobTests()
        {
            Directory.CreateDirectory(_work);
        }

        public void Dispose() => Directory.Delete(_work, true);

        private string Script(string body)
        {
            var path = Path.Combine(_work, "exporter.sh");
            // Each call overwrites the same exporter.sh, so a test writes one script per request.
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            // The script is made executable and chmod is awaited, so it can be started as soon as
            // this returns.
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        /// <summary>
        /// The output folder has a space in it, so the tests also check that it reaches the program
        /// as one argument.
        /// </summary>
        private static MigrateTermbaseJobRequest Request(string exporter, TimeSpan timeout) =>
            new MigrateTermbaseJobRequest(exporter, "/tb/Legal.sdltb", "/out dir", timeout);

        private class Context : IJobExecutionContext
        {
            public string Message;

            public bool CancelRequested => false;

            public void ReportProgress(int percentComplete, string message) => Message = message;
        }

        [Fact]
        public void RunsTheExporterOnTheChosenTermbaseAndFolder()
        {
            // The script writes each argument followed by "|" into a file named args in its own
            // folder, found through dirname of $0.
            var factory = new MigrateTermbaseJobRequestFactory { ExporterPath = Script("printf '%s|' \"$@\" > \"$(dirname \"$0\")/args\"") };
            var (jobName, requests) = factory.CreateJob(new TermbaseMigrationWizardData { SelectedTermbasePath = "/tb/Legal.sdltb", TargetDirectory = "/out dir" });
            var context = new Context();

            requests[0].Execute(context);

            Assert.Equal("Migrate Legal", jobName);
            // "/out dir" arrives as one argument, so the job quotes it; the order is -s with the
            // termbase, then -t with the folder.
            Assert.Equal("-s|/tb/Legal.sdltb|-t|/out dir|", File.ReadAllText(Path.Combine(_work, "args")));
            // The reported target is the termbase's base name with ".ttb" in the target folder:
            // "/tb/Legal.sdltb" gives "/out dir/Legal.ttb".
            Assert.Equal("Migrated /tb/Legal.sdltb to " + Path.Combine("/out dir", "Legal.ttb"), context.Message);
        }

        [Fact]
        public void ReportsAFailedAndATimedOutMigration()
        {
            // A non-zero exit code ends in InvalidOperationException carrying that code.
            var failed = Assert.Throws<InvalidOperationException>(() => Request(Script("exit 1"), TimeSpan.FromMinutes(1)).Execute(new Context()));
            // exec replaces the shell with sleep, so the process the job waits on is the sleep
            // itself; with a one-second limit it times out well before 30 seconds.
            var timedOut = Assert.Throws<TimeoutException>(() => Request(Script("exec sleep 30"), TimeSpan.FromSeconds(1)).Execute(new Context()));

            Assert.Equal("Migration of /tb/Legal.sdltb failed (exit code 1)", failed.Message);
            // The timeout is given in minutes using the default format of TotalMinutes, so one
            // second appears as the fraction 1/60.
            Assert.Equal("Migration of /tb/Legal.sdltb timed out after " + TimeSpan.FromSeconds(1).TotalMinutes + " minutes", timedOut.Message);
        }
    }
}
