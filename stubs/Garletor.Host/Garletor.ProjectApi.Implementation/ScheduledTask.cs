// Stand-in for the studio platform's task of a project, read from the projects file.
using System;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    public abstract class ScheduledTask : IScheduledTask
    {
        private readonly Project _project;

        protected ScheduledTask(Project project, ProjectsProvider.TaskData data)
        {
            _project = project;
            Data = data;
            Id = Implementation.Project.GuidOf(project.Name + "\\task\\" + data.Name + "\\" + data.Created.Ticks);
        }

        internal ProjectsProvider.TaskData Data { get; }

        public Guid Id { get; }
        public string Name => Data.Name;
        public virtual string Description => Data.Template;
        public DateTime StartedAt => Data.Created;
        public IProject Project => _project;
        public TaskStatus Status => Data.Status;
        public ITaskResult Result => new TaskResult(Data.Status == TaskStatus.Failed);
        public string CreatedBy => Data.CreatedBy;
        public DateTime CreatedAt => Data.Created;
        public DateTime CompletedAt => Data.Completed ?? DateTime.MinValue;

        /// <summary>A task works on every target file of its project.</summary>
        public ITaskFile[] Files => _project.Files.Where(f => !f.IsSource).Select(f => new TaskFile(this, f)).ToArray<ITaskFile>();

        private sealed class TaskResult : ITaskResult
        {
            public TaskResult(bool hasErrors)
            {
                HasErrors = hasErrors;
            }

            public bool HasErrors { get; }
        }
    }
}
