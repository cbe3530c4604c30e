// Stand-in for the studio's event for a changed file count of a project.
using System;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Events
{
    public class FilesCountChangedEvent
    {
        public FilesCountChangedEvent(Guid projectGuid)
        {
            ProjectGuid = projectGuid;
        }

        public Guid ProjectGuid { get; }
    }
}
