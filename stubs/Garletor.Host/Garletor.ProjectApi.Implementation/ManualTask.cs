// Stand-in for the studio platform's manual task of a project, assigned to a user, read from the projects file.
using System;

namespace Garletor.ProjectApi.Implementation
{
    public class ManualTask : ScheduledTask, IManualTask
    {
        internal ManualTask(Project project, ProjectsProvider.TaskData data) : base(project, data)
        {
        }

        public string AssignedTo => Data.AssignedTo;

        public string AssignedBy => Data.CreatedBy;

        public DateTime DueDate => Project.DueDate;
    }
}
