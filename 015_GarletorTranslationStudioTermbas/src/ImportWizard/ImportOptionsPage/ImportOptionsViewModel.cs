/*
 * Options page for the import wizard. Its four properties read from and write to the shared
 * ImportTermsWizardData. The getters read the model directly, and the setters write back only when
 * a model is attached and Set reports a change. OnShow re-announces every property so bindings
 * pick up model values set before the page appears.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using System.ComponentModel.DataAnnotations;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportOptionsPage;

public class ImportOptionsViewModel : AbstractWizardPageViewModel<ImportTermsWizardData>
{
    public ImportOptionsViewModel()
    {
        PageTitle = StringResources.TermbaseManager_ImportOptions_PageTitle;
        PageDescription = StringResources.TermbaseManager_ImportOptions_PageDescription;
    }
    public override string HelpId => "Import_Terms";

    #region Properties

    public string ImportDefinition
    {
        // With no model this returns null. ExclusionFile and AllowIncompleteEntries fall back to
        // "" and false instead.
        get => _model?.ImportDefinition;
        set
        {
            // The model is checked first, so without a model Set is never called and the value is
            // dropped.
            if (_model != null && Set(value))
            {
                _model.ImportDefinition = value;
            }
        }
    }

    public string Filter
    {
        get => _model?.Filter;
        set 
        {
            if (_model != null && Set(value))
            {
                _model.Filter = value;
            }
        }
    }

    public string ExclusionFile
    {
        get => _model?.ExclusionFile ?? string.Empty;
        set
        {
            if (_model != null && Set(value))
            {
                _model.ExclusionFile = value;
            }
        }
    }

    public bool AllowIncompleteEntries
    {
        get => _model?.AllowIncompleteEntries ?? false;
        set
        {
            if (_model != null && Set(value))
            {
                _model.AllowIncompleteEntries = value;
            }
        }
    }

    #endregion

    #region Base Class Overrides

    /// <summary>
    /// Needed because the getters read the model, which can change while another page is shown.
    /// Without this, bindings keep stale values.
    /// </summary>
    public override void OnShow(bool navigatesForward)
    {
        base.OnShow(navigatesForward);
        
        // Ensure UI is updated with current model data when page is shown
        OnPropertyChanged(nameof(ImportDefinition));
        OnPropertyChanged(nameof(Filter));
        OnPropertyChanged(nameof(ExclusionFile));
        OnPropertyChanged(nameof(AllowIncompleteEntries));
    }

    #endregion
}
