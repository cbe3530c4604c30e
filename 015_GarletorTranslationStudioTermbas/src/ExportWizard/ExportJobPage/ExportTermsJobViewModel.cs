/*
 * Job page of the export wizard. It sets the localized title, description and help id, and hands
 * the job service, job request factory and display service to its base class, which is typed by
 * ExportTermsWizardData.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
    public class ExportTermsJobViewModel : AbstractWizardPageJobViewModel<ExportTermsWizardData>
    {
        public ExportTermsJobViewModel(IJobService jobService, IJobRequestFactory<ExportTermsWizardData> jobRequestFactory, IDisplayService displayService) : base(jobService, jobRequestFactory, displayService)
        {
            PageTitle = StringResources.ExportTermsJobPage_Name;
            PageDescription = StringResources.ExportTermsJobPage_Description;
        }

        public override string HelpId => "Export_Terms";
    }
}
