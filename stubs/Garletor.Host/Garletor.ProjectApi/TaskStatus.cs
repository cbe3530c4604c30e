// Stand-in for the studio platform's task states.
namespace Garletor.ProjectApi
{
    public enum TaskStatus
    {
        Created,
        Executing,
        Reverting,
        Cancelled,
        Failed,
        Reverted,
        Completed,
        Skipped
    }
}
