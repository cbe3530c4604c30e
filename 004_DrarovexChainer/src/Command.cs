/*
 * Runs one external program described by a token string and records the outcome. Run expands the
 * tokens, uses the first word as the program path and the rest as arguments, and starts it with
 * output capture on. It then judges the captured process result with two boolean expressions,
 * checking CancelledCheck first and SuccessCheck second, and stores the outcome in Result. Output,
 * ErrorOutput and Result stay as they are until Run is called again, so read them after Run
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Drarovex.Common;


namespace Drarovex.Chainer
{
    public
    class Command
    {
        /// <summary>
        /// Format text for the error stored when the first word is not a valid path, or when
        /// starting the program raises FileNotFoundException; {0} receives that first word.
        /// </summary>
        private const string REPORT_BAD_PROGRAM_PATH = "'{0}' is not an existing, valid program path.";

        public string Output
        {
            get;
            private set;
        } = "";

        public string ErrorOutput
        {
            get;
            private set;
        } = "";

        public Command(TokenString exeAndArguments)
        {
            Trace.WriteLine("Command.Command");

            if (exeAndArguments == null)
            {
                throw new ArgumentNullException("exeAndArguments");
            }

            if (exeAndArguments.IsEmpty)
            {
                throw new ArgumentException("Executable path cannot be empty.", "exeAndArguments");
            }

            executable = exeAndArguments;
            // Assigned through the property, not the field, so the setter also registers the
            // Result parameter; the default treats only exit code 0 as success.
            SuccessCheck = new Expression<bool>(new TokenString("Result.ExitCode == 0"));
        }


        /// <summary>
        /// Every expression assigned here is given a reference to Drarovex.Common and a parameter
        /// named Result of type ProcessResult, which Run fills with the finished process's result
        /// before evaluating it.
        /// </summary>
        public Expression<bool> SuccessCheck
        {
            get
            {
                return success;
            }
            set
            {
                success = value ?? throw new System.ArgumentNullException("value");
                value.References.Add("Drarovex.Common");
                value.Parameters.Add("Result", "Drarovex.Common.ProcessResult");
            }
        }

        /// <summary>
        /// Optional; null means a run is never marked cancelled. When set, it is evaluated before
        /// SuccessCheck, so a result matching both counts as Cancelled.
        /// </summary>
        public Expression<bool>? CancelledCheck
        {
            get
            {
                return cancelled;
            }
            set
            {
                cancelled = value;

                if (value != null)
                {
                    value.References.Add("Drarovex.Common");
                    value.Parameters.Add("Result", "Drarovex.Common.ProcessResult");
                }
            }
        }

        /// <summary>
        /// Null until Run is first called; after that it holds Succeeded, Cancelled or an error.
        /// </summary>
        public TaskResult? Result
        {
            get;
            private set;
        }

        /// <summary>
        /// Attached to the external program's ProgressChanged event, which is raised at the 100 ms
        /// interval set in Run.
        /// </summary>
        public EventHandler? PeriodicCallBack
        {
            get;
            set;
        }


        public void Run()
        {
            Trace.WriteLine("In Command.Run");

            var splitter = new WordSplitter();
            // Expansion happens on every Run, so values substituted into the tokens are read at
            // run time, not at construction.
            var tokens = new List<string>(splitter.Split(executable.Expand()));

            Output = "";
            ErrorOutput = "";

            // A bad path is reported as an error Result rather than an exception, and the program
            // is not started.
            if (!PathString.IsValid(tokens[0]))
            {
                Result = new TaskResult(new Error(String.Format(REPORT_BAD_PROGRAM_PATH, tokens[0])));
                return;
            }

            try
            {
                // Starts out as Succeeded; the checks below either change its outcome to Cancelled
                // or replace it with an error.
                Result = new TaskResult(TaskResultTypes.Succeeded);

                var externalProgram = new ExternalProgram(new PathString(tokens[0]));
                // Rejoins every word after the first with single spaces, e.g. ["tool.exe", "-x",
                // "y"] gives "-x y"; with only a path the count is 0 and the arguments are empty.
                externalProgram.Arguments = String.Join(" ", tokens.ToArray(), 1, tokens.Count - 1);
                externalProgram.CaptureOutput = true;
                externalProgram.Interval = 100;
                externalProgram.ProgressChanged += PeriodicCallBack;
                Program.Logger.Log.Info($"About to run command line: {externalProgram.Path} {externalProgram.Arguments}");
                externalProgram.Run();

                Output = externalProgram.Result!.Output;
                ErrorOutput = externalProgram.Result.ErrorOutput;

                // Cancellation takes priority: the success expression is not evaluated when the
                // cancel expression is true.
                if (cancelled != null && cancelled.Evaluate(externalProgram.Result!))
                {
                    Result!.Outcome = TaskResultTypes.Cancelled;
                }
                else if (!success.Evaluate(externalProgram.Result!))
                {
                    // The error carries the process's exit code and its captured error output.
                    Result = new TaskResult(new Error(externalProgram.Result!.ExitCode, externalProgram.Result.ErrorOutput));
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // Outputs are cleared again because a failed start leaves nothing valid to report.
                Result = new TaskResult(new Error(String.Format(REPORT_BAD_PROGRAM_PATH, tokens[0])));
                Output = "";
                ErrorOutput = "";
            }

            Trace.WriteLine("Out Command.Run");
        }

        /// <summary>
        /// Builds a multi-line summary of the command, its checks, its result and its captured
        /// output; the final Trim drops the trailing newline.
        /// </summary>
        public override String ToString()
        {
            var messageBuilder = new StringBuilder();

            messageBuilder.AppendLine(GetType().FullName);

            messageBuilder.AppendLine(executable.ToString());
            messageBuilder.AppendLine("Succeeds if:  " + success.ToString());
            messageBuilder.AppendLine("Cancelled if: " + (cancelled == null ? "" : cancelled.ToString()));
            messageBuilder.AppendLine("Result: " + (Result == null ? "Result is null" : Result.ToString()));
            messageBuilder.AppendLine("Output: " + Output);
            messageBuilder.AppendLine("Error output: " + ErrorOutput);

            return messageBuilder.ToString().Trim();
        }

        private readonly TokenString executable;
        private Expression<bool> success;
        private Expression<bool>? cancelled;
    }
}
