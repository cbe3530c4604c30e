/*
 * Sets up the final page of the termbase migration wizard. The job service, the request factory
 * and the display service go straight to the generic job page base. The constructor only fills in
 * the page title and description from string resources, and the help id is a fixed key.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    /// <summary>
    /// Last migration page; the base class runs the migration job from the factory's requests.
    /// </summary>
    internal class MigrateTermbaseJobViewModel : AbstractWizardPageJobViewModel<TermbaseMigrationWizardData>
    {
        public MigrateTermbaseJobViewModel(IJobService jobService, IJobRequestFactory<TermbaseMigrationWizardData> jobRequestFactory, IDisplayService displayService)
            : base(jobService, jobRequestFactory, displayService)
        {
            PageTitle = StringResources.MigrateTermbaseJobPage_Name;
            PageDescription = StringResources.MigrateTermbaseJobPage_Description;
        }

        public override string HelpId => "Migrate_SDLTB_to_TTB";
    }
}
