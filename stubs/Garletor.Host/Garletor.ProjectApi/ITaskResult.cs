// Stand-in for the studio platform's outcome of a task.
namespace Garletor.ProjectApi
{
    public interface ITaskResult
    {
        bool HasErrors { get; }
    }
}
