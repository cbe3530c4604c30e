// Stand-in for the studio platform's event for the end of the batch task wizard.
using System;

namespace Garletor.ProjectApi.Events
{
    public class BatchTaskWizardClosedOrFinished
    {
        public BatchTaskWizardClosedOrFinished(Guid projectGuid)
        {
            ProjectGuid = projectGuid;
        }

        public Guid ProjectGuid { get; }
    }
}
