/*
 * Options page of the export wizard, exposing ExportDefinition and Filter as bindable properties
 * backed by the shared ExportTermsWizardData.
 */
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportOptionsPage
{
    public class ExportOptionsViewModel : AbstractWizardPageViewModel<ExportTermsWizardData>
    {
        public ExportOptionsViewModel()
        {
            PageTitle = StringResources.TermbaseManager_ExportOptions_PageTitle;
            PageDescription = StringResources.TermbaseManager_ExportOptions_PageDescription;
        }

        public override string HelpId => "Export_Terms";

        public string ExportDefinition
        {
            get => _model?.ExportDefinition;
            set
            {
                // Both setters write to the model only when a model is attached and Set returns
                // true; with no model, the getters yield null and the setters do nothing.
                if (_model != null && Set(nameof(ExportDefinition), value))
                {
                    _model.ExportDefinition = value;
                }
            }
        }

        public string Filter
        {
            get => _model?.Filter;
            set
            {
                if (_model != null && Set(nameof(Filter), value))
                {
                    _model.Filter = value;
                }
            }
        }

        public override void OnShow(bool navigatesForward)
        {
            base.OnShow(navigatesForward);

            // Raising change notices each time the page is shown makes bound controls re-read both
            // values from the current model.
            OnPropertyChanged(nameof(ExportDefinition));
            OnPropertyChanged(nameof(Filter));
        }
    }
}
