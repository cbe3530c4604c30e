/*
 * Builds and shows the export wizard as a modal dialog over the caller's ExportTermsWizardData.
 * The page order follows the order of the builder calls: the output-file page comes first, the
 * options page is added only when the feature toggle is on, and the job page comes last. The
 * result is true only when the dialog reports an explicit true.
 */
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportOptionsPage;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.SelectOutputPage;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard;

public class ExportTermsDialogLauncher : IExportTermsDialogLauncher
{
    /// <summary>
    /// Toggle key read on every launch. When the service reports it off, the wizard goes straight
    /// from output selection to the job page.
    /// </summary>
    private const string ExportOptionsPageFeature = "ExportOptionsPageFeature";
    private readonly IWizardBuilder _wizardBuilder;
    private readonly IFeatureToggleService _featureToggleService;

    public ExportTermsDialogLauncher(IWizardBuilder wizardBuilder, IFeatureToggleService featureToggleService)
    {
        _wizardBuilder = wizardBuilder;
        _featureToggleService = featureToggleService;
    }

    public bool ShowExportTermsWizard(ExportTermsWizardData data)
    {
        var wizardConfiguration = new WizardConfiguration
        {
            Id = "ExportTermsWizard",
            Title = StringResources.ExportTermsAction_ToolTip,
            Width = 750,
            Height = 550,
            MinWidth = 600,
            MinHeight = 450
        };

        var wizardBuilder = _wizardBuilder
            .SetConfiguration(wizardConfiguration)
            .SetHeaderType(WizardHeaderType.Default)
            .AddPage<SelectOutputView, SelectOutputViewModel>();

        // The toggle is checked per call, so a change in its state takes effect at the next
        // launch.
        if (_featureToggleService.IsToggleEnabled(ExportOptionsPageFeature))
        {
            wizardBuilder = wizardBuilder.AddPage<ExportOptionsView, ExportOptionsViewModel>();
        }

        var wizard = wizardBuilder
            .AddJobPage<ExportTermsJobViewModel>()
            .Build(data);

        // ShowDialog returns a nullable bool, and null is treated the same as false.
        return wizard.ShowDialog() ?? false;
    }
}
