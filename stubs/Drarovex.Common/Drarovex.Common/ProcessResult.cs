// Stand-in for the common library's ProcessResult: what a finished external program gave back.
namespace Drarovex.Common
{
    public class ProcessResult
    {
        public ProcessResult(int exitCode, string output, string errorOutput)
        {
            ExitCode = exitCode;
            Output = output;
            ErrorOutput = errorOutput;
        }

        public int ExitCode { get; }

        public string Output { get; }

        public string ErrorOutput { get; }

        public override string ToString() => $"Exit code {ExitCode}";
    }
}
