/*
 * Wraps one exporter run as a job: the constructor stores paths and timeout, and Execute starts
 * the process from CreateStartInfo, polls until it exits or the timeout passes, turns a kill or a
 * nonzero exit into an exception, and only on success reports 100 percent with the expected output
 * path.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    /// <summary>
    /// Runs the exporter's command line (-s source -t target folder), which writes
    /// &lt;termbase name&gt;.ttb into the target folder and ends with 0, or 1 on failure. A run that
    /// outlasts the timeout is ended and reported as timed out.
    /// </summary>
    internal class MigrateTermbaseJobRequest : AbstractJobRequest
    {
        /// <summary>
        /// Wait per poll, so an expired timeout is noticed within about 200 ms.
        /// </summary>
        private const int PollMilliseconds = 200;
        private readonly string _exporterPath;
        private readonly string _sourceTermbasePath;
        private readonly string _targetDirectory;
        private readonly TimeSpan _timeout;

        public MigrateTermbaseJobRequest(string exporterPath, string sourceTermbasePath, string targetDirectory, TimeSpan timeout)
            : base(StringResources.MigrateMultiTermTermbaseJobRequest_Name, false)
        {
            _exporterPath = exporterPath;
            _sourceTermbasePath = sourceTermbasePath;
            _targetDirectory = targetDirectory;
            _timeout = timeout;
        }

        internal ProcessStartInfo CreateStartInfo()
        {
            // For example C:\tb\a.sdltb and D:\out give -s "C:\tb\a.sdltb" -t "D:\out"; the quotes
            // keep paths with spaces as single arguments.
            return new ProcessStartInfo(_exporterPath, "-s \"" + _sourceTermbasePath + "\" -t \"" + _targetDirectory + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
        }

        public override void Execute(IJobExecutionContext context)
        {
            using (var process = Process.Start(CreateStartInfo()))
            {
                var watch = Stopwatch.StartNew();
                // WaitForExit returns true once the process ends; each false return checks the
                // elapsed time, so with a 30-minute timeout the process is killed on the first
                // poll at or after 30 minutes.
                while (!process.WaitForExit(PollMilliseconds))
                {
                    if (watch.Elapsed >= _timeout)
                    {
                        process.Kill();
                        throw new TimeoutException(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseMigrationTimeoutFormat, _sourceTermbasePath, _timeout.TotalMinutes));
                    }
                }

                // ExitCode is read only after the loop has seen the process exit.
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseMigrationFailedFormat, _sourceTermbasePath, process.ExitCode));
                }
            }

            // Derived, not read from the exporter: source C:\tb\Med.sdltb and target D:\out give
            // D:\out\Med.ttb.
            var targetFile = Path.Combine(_targetDirectory, Path.GetFileNameWithoutExtension(_sourceTermbasePath) + ".ttb");
            context.ReportProgress(100, string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseMigrationCompleteFormat, _sourceTermbasePath, targetFile));
        }
    }
}
