// Stand-in for the studio platform's file of a task.
namespace Garletor.ProjectApi
{
    public interface ITaskFile
    {
        ITaskBase Task { get; }
        ITaskFile ParentTaskFile { get; }
        IProjectFile ProjectFile { get; }
        bool IsComplete { get; }
        bool IsFailed { get; }
    }
}
