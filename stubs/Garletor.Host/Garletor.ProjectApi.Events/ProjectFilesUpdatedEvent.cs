// Stand-in for the studio platform's event for changed files of a project.
using System;

namespace Garletor.ProjectApi.Events
{
    public class ProjectFilesUpdatedEvent
    {
        public ProjectFilesUpdatedEvent(Guid projectGuid)
        {
            ProjectGuid = projectGuid;
        }

        public Guid ProjectGuid { get; }
    }
}
