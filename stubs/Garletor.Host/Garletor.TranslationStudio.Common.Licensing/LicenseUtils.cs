// Stand-in for the studio's licence checks of features. They ask the licensing service; where it has no licence, every licensed feature is refused and every batch task is banned.
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Implementation;

namespace Garletor.TranslationStudio.Common.Licensing
{
    public static class LicenseUtils
    {
        public static ILicensingService LicensingService { get; set; } = new LicensingService();

        public static bool AllowsProjectCreation(ILicensingService licensingService) => licensingService.IsLicensed;

        public static bool AllowCustomTaskSequences => LicensingService.IsLicensed;

        /// <summary>The ids of the batch tasks the licence does not allow.</summary>
        public static ICollection<string> GetBannedBatchTasks() =>
            LicensingService.IsLicensed
                ? new List<string>()
                : Workflow.Default.AutomaticTaskTemplates.Select(t => t.Id).Concat(Workflow.Default.ComplexTaskTemplates.Select(t => t.Id)).ToList();
    }
}
