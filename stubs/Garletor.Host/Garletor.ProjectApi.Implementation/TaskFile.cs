// Stand-in for the studio platform's file of a task.
namespace Garletor.ProjectApi.Implementation
{
    public class TaskFile : ITaskFile
    {
        private readonly ScheduledTask _task;

        internal TaskFile(ScheduledTask task, IProjectFile projectFile)
        {
            _task = task;
            ProjectFile = projectFile;
        }

        public ITaskBase Task => _task;
        public ITaskFile ParentTaskFile => null;
        public IProjectFile ProjectFile { get; }
        public bool IsComplete => _task.Status == TaskStatus.Completed;
        public bool IsFailed => _task.Status == TaskStatus.Failed;
    }
}
