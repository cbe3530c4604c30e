// Stand-in for the studio platform's event for a project read again from disk.
using System;

namespace Garletor.ProjectApi.Implementation.Events
{
    public class ProjectForcedReloadEvent
    {
        public ProjectForcedReloadEvent(Guid projectGuid)
        {
            ProjectGuid = projectGuid;
        }

        public Guid ProjectGuid { get; }
    }
}
