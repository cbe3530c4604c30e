/*
 * Builds and shows the import wizard as a modal dialog over the caller's ImportTermsWizardData.
 * The file-selection page comes first, the options page is added only when its feature toggle is
 * on, and the job page comes last. The builder calls must keep this order because it sets the page
 * sequence. The result is true only when the dialog reports an explicit true.
 */
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportJobPage;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportOptionsPage;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.SelectFilesPage;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard;

public class ImportTermsDialogLauncher : IImportTermsDialogLauncher
{
    /// <summary>
    /// Toggle key read on every launch. When it is off, ImportTermsWizardData keeps its default
    /// options, because no page edits them.
    /// </summary>
    private const string ImportTermsOptionsPageFeature = "ImportTermsOptionsPageFeature";
    private readonly IWizardBuilder _wizardBuilder;
    private readonly IFeatureToggleService _featureToggleService;

    public ImportTermsDialogLauncher(IWizardBuilder wizardBuilder, IFeatureToggleService featureToggleService)
    {
        _wizardBuilder = wizardBuilder;
        _featureToggleService = featureToggleService;
    }

    public bool ShowImportTermsWizard(ImportTermsWizardData data)
    {
        var wizardConfiguration = new WizardConfiguration
        {
            Id = "ImportTermsWizard",
            Title = StringResources.ImportTermsWizard_Title,
            Width = 750,
            Height = 650,
            MinWidth = 600,
            MinHeight = 450
        };

        var wizardBuilder = _wizardBuilder
            .SetConfiguration(wizardConfiguration)
            .SetHeaderType(WizardHeaderType.Default)
            .AddPage<SelectFilesView, SelectFilesViewModel>();

        // The toggle is evaluated per call, so a change applies at the next launch.
        if (_featureToggleService.IsToggleEnabled(ImportTermsOptionsPageFeature))
        {
            wizardBuilder = wizardBuilder.AddPage<ImportOptionsView, ImportOptionsViewModel>();
        }

        var wizard = wizardBuilder
            .AddJobPage<ImportTermsJobViewModel>()
            .Build(data);

        // A null result from ShowDialog is treated as false.
        return wizard.ShowDialog() ?? false;
    }
}
