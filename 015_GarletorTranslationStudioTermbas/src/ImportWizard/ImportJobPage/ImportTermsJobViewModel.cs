/*
 * Final page of the import wizard. The job service, request factory and display service are handed
 * to the base class. This class only supplies the page title, description and help id.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportJobPage;

public class ImportTermsJobViewModel : AbstractWizardPageJobViewModel<ImportTermsWizardData>
{
    public ImportTermsJobViewModel(IJobService jobService, IJobRequestFactory<ImportTermsWizardData> jobRequestFactory, IDisplayService displayService)
        : base(jobService, jobRequestFactory, displayService)
    {
        PageTitle = StringResources.ImportTermsJobPage_Name;
        PageDescription = StringResources.ImportTermsJobPage_Description;
    }
    public override string HelpId => "Import_Terms";
}
