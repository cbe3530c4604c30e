// Stand-in for the studio platform's jobs: what a running job step reports to and asks of the job service.
namespace Garletor.Desktop.Platform.Services
{
    public interface IJobExecutionContext
    {
        bool CancelRequested { get; }

        void ReportProgress(int percentComplete, string message);
    }
}
