// Stand-in for the studio platform's jobs: the base of a job step.
namespace Garletor.Desktop.Platform.Services
{
    public abstract class AbstractJobRequest : IJobRequest
    {
        protected AbstractJobRequest(string name, bool canCancel)
        {
            Name = name;
            CanCancel = canCancel;
        }

        public string Name { get; }

        public bool CanCancel { get; }

        public abstract void Execute(IJobExecutionContext context);
    }
}
