/*
 * Wizard page where the user picks the export target file. It keeps that path in the shared
 * ExportTermsWizardData, proposes a default next to the termbase file, and stops the wizard from
 * moving on while the path is empty. OutputFilePath is the only value this page writes to the
 * model. TermbaseName is read straight from the model.
 */
using Microsoft.Win32;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.SelectOutputPage;

public class SelectOutputViewModel : AbstractWizardPageViewModel<ExportTermsWizardData>
{
    private readonly IMessageService _messageService;

    public SelectOutputViewModel(IMessageService messageService)
    {
        _messageService = messageService;
        PageTitle = StringResources.TermbaseManager_SelectOutput_PageTitle;
        PageDescription = StringResources.TermbaseManager_SelectOutput_PageDescription;
        InitializeCommands();
    }

    public override string HelpId => "Export_Terms";

    #region Properties

    /// <summary>
    /// With AllowEmptyStrings false, both null and "" fail this attribute. This is what makes
    /// Validate in Submit reject the page.
    /// </summary>
    [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.TermbaseManager_SelectOutput_ValidationError))]
    public string OutputFilePath
    {
        get => Get<string>();
        set
        {
            // The model is written only when Set reports a change and a model is attached. A null
            // value is stored in the model as an empty string.
            if (Set(value) && _model != null)
            {
                _model.OutputFilePath = value ?? string.Empty;
            }
        }
    }

    public string TermbaseName => _model?.TermbaseName ?? string.Empty;

    #endregion

    #region Commands

    public ICommand BrowseCommand { get; private set; }

    #endregion

    #region Base Class Overrides

    /// <summary>
    /// When the model has no output path but has a termbase path, a sibling file is proposed. For
    /// example, "D:\terms\Legal.db" gives "D:\terms\Legal_export.xml".
    /// </summary>
    public override void SetSharedData(ExportTermsWizardData model)
    {
        base.SetSharedData(model);
        
        if (model != null)
        {
            // Set default output path if not already set
            if (string.IsNullOrEmpty(model.OutputFilePath) && !string.IsNullOrEmpty(model.TermbaseFilePath))
            {
                var directory = Path.GetDirectoryName(model.TermbaseFilePath);
                var termbaseName = Path.GetFileNameWithoutExtension(model.TermbaseFilePath);
                var defaultFileName = $"{termbaseName}_export.xml";
                OutputFilePath = Path.Combine(directory, defaultFileName);
            }
            
            // Raised for both properties because TermbaseName reads from the model that was just
            // attached and otherwise sends no change notice.
            OnPropertyChanged(nameof(OutputFilePath));
            OnPropertyChanged(nameof(TermbaseName));
        }
    }

    public override bool Submit()
    {
        // A failed validation returns false, which keeps the wizard on this page.
        if (!Validate())
            return false;

        return base.Submit();
    }

    #endregion

    #region Command Implementations

    private void InitializeCommands()
    {
        BrowseCommand = new RelayCommand(ExecuteBrowse);
    }

    /// <summary>
    /// Opens a save dialog seeded with the current file name and folder. If the user confirms, the
    /// chosen path is stored.
    /// </summary>
    private void ExecuteBrowse()
    {
        var dialog = new SaveFileDialog
        {
            Filter = StringResources.TermbaseManager_SelectOutput_FileFilter,
            Title = StringResources.TermbaseManager_SelectOutput_DialogTitle,
            FileName = Path.GetFileName(OutputFilePath),
            DefaultExt = ".xml",
            AddExtension = true
        };

        // The initial folder is set only when a path already exists. On first use the dialog opens
        // in its own default location.
        if (!string.IsNullOrEmpty(OutputFilePath))
        {
            dialog.InitialDirectory = Path.GetDirectoryName(OutputFilePath);
        }

        if (dialog.ShowDialog() == true)
        {
            // Ensure the path has .xml extension
            OutputFilePath = Path.ChangeExtension(dialog.FileName, ".xml");
        }
    }

    #endregion
}
