// Stand-in for the studio platform's event for a new file selection in a project.
using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Events
{
    public class SelectedFilesChangedEvent
    {
        public SelectedFilesChangedEvent(Guid projectGuid, List<IProjectFile> selectedFiles)
        {
            ProjectGuid = projectGuid;
            SelectedFiles = selectedFiles;
        }

        public Guid ProjectGuid { get; }

        public List<IProjectFile> SelectedFiles { get; }
    }
}
