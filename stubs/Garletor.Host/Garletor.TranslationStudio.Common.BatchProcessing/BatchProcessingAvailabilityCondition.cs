// Stand-in for the studio's rule for when batch tasks may run: on current, enabled projects.
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public static class BatchProcessingAvailabilityCondition
    {
        public static bool IsAllowed(IEnumerable<IProject> projects) =>
            projects.All(p => p != null && !p.IsProjectDisabled && p.Status == ProjectStatus.Current);

        public static bool IsAllowed(IProject project, ITaskTemplate template) =>
            IsAllowed(new[] { project }) && template.IsLocallyExecutable;
    }
}
