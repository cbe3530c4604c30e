// Stand-in for the common library's ExternalProgram: runs a program, raising ProgressChanged every Interval
// milliseconds until it exits.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Drarovex.Common
{
    /// <summary>
    /// Starts the program at Path with Arguments and raises ProgressChanged after each Interval
    /// milliseconds of waiting while it runs; with CaptureOutput set, output and error lines are
    /// collected, and Result then holds them with the exit code.
    /// </summary>
    public class ExternalProgram
    {
        public ExternalProgram(PathString path)
        {
            Path = path ?? throw new ArgumentNullException(nameof(path));
        }

        public PathString Path { get; }

        public string Arguments { get; set; } = "";

        public bool CaptureOutput { get; set; }

        public int Interval { get; set; } = 100;

        public event EventHandler ProgressChanged;

        public ProcessResult Result { get; private set; }

        /// <exception cref="FileNotFoundException">If the program does not exist.</exception>
        public void Run()
        {
            if (!File.Exists(Path.ToString()))
            {
                throw new FileNotFoundException("The program does not exist.", Path.ToString());
            }
            var output = new StringBuilder();
            var errorOutput = new StringBuilder();
            var info = new ProcessStartInfo(Path.ToString(), Arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = CaptureOutput,
                RedirectStandardError = CaptureOutput
            };
            using (var process = new Process { StartInfo = info })
            {
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (errorOutput) errorOutput.AppendLine(e.Data); };
                process.Start();
                if (CaptureOutput)
                {
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();
                }
                while (!process.WaitForExit(Interval))
                {
                    ProgressChanged?.Invoke(this, EventArgs.Empty);
                }
                // Waits for the redirected streams to be read to their end.
                process.WaitForExit();
                Result = new ProcessResult(process.ExitCode, output.ToString(), errorOutput.ToString());
            }
        }
    }
}
