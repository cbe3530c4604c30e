// Stand-in for the studio platform's jobs: one step of a job.
namespace Garletor.Desktop.Platform.Services
{
    public interface IJobRequest
    {
        string Name { get; }

        bool CanCancel { get; }

        void Execute(IJobExecutionContext context);
    }
}
