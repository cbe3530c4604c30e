/*
 * Wizard page where the user builds the list of files to import. SelectedFiles is the shared
 * model's own collection: the commands change it directly, and a CollectionChanged handler
 * attached in SetSharedData refreshes the dependent properties and revalidates. Submit keeps the
 * wizard on this page while the list is empty and shows a warning.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.SelectFilesPage;

public class SelectFilesViewModel : AbstractWizardPageViewModel<ImportTermsWizardData>
{
    private readonly IMessageService _messageService;

    public SelectFilesViewModel(IMessageService messageService)
    {
        _messageService = messageService;
        PageTitle = StringResources.TermbaseManager_SelectFiles_PageTitle;
        PageDescription = StringResources.TermbaseManager_SelectFiles_PageDescription;
        InitializeCommands();
    }

    #region Properties

    /// <summary>
    /// With no model, each call returns a new, detached collection, so anything added to it is not
    /// kept.
    /// </summary>
    public ObservableCollection<string> SelectedFiles => _model?.SelectedFiles ?? new ObservableCollection<string>();

    /// <summary>
    /// The null-conditional comparison yields false for a null list as well as an empty one.
    /// </summary>
    public bool HasFiles => SelectedFiles?.Count > 0;

    public string SelectedFile
    {
        get => Get<string>();
        set => Set(value);
    }

    public override string HelpId => "Import_Terms";

    #endregion

    #region Commands

    public ICommand AddFilesCommand { get; private set; }
    public ICommand RemoveFileCommand { get; private set; }
    public ICommand ClearAllCommand { get; private set; }

    #endregion

    #region Validation

    /// <summary>
    /// The validation hook: ValidateFilesSelected receives the HasFiles value, so an empty list
    /// produces the page's error.
    /// </summary>
    [CustomValidation(typeof(SelectFilesViewModel), nameof(ValidateFilesSelected))]
    public bool FilesValidation => HasFiles;

    public static ValidationResult ValidateFilesSelected(bool hasFiles)
    {
        if (!hasFiles)
        {
            return new ValidationResult(StringResources.TermbaseManager_SelectFiles_ValidationError);
        }
        return ValidationResult.Success;
    }

    #endregion

    #region Base Class Overrides

    /// <summary>
    /// A handler is added on every call with a non-null model, and each one raises the
    /// notifications and validates again.
    /// </summary>
    public override void SetSharedData(ImportTermsWizardData model)
    {
        base.SetSharedData(model);

        // Subscribe to collection changes to update UI
        if (model != null)
        {
            model.SelectedFiles.CollectionChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(SelectedFiles));
                OnPropertyChanged(nameof(HasFiles));
                OnPropertyChanged(nameof(FilesValidation));
                // Validate runs after the notifications, so the page error clears as soon as the
                // first file is added and returns when the list empties.
                Validate();
            };
        }
    }

    public override bool Submit()
    {
        if (!Validate())
        {
            // The warning is shown in addition to the validation error, so the user gets a message
            // even if no error is bound in the view.
            _messageService.ShowWarning(StringResources.TermbaseManager_SelectFiles_ValidationError);
            return false;
        }
        return base.Submit();
    }

    #endregion

    #region Command Implementations

    private void InitializeCommands()
    {
        AddFilesCommand = new RelayCommand(ExecuteAddFiles);
        RemoveFileCommand = new RelayCommand(ExecuteRemoveFile, CanExecuteRemoveFile);
        ClearAllCommand = new RelayCommand(ExecuteClearAll, CanExecuteClearAll);
    }

    private void ExecuteAddFiles()
    {
        OpenFileDialog dialog = new OpenFileDialog
        {
            Filter = StringResources.TermbaseManager_SelectFiles_FileFilter,
            Title = StringResources.TermbaseManager_SelectFiles_DialogTitle,
            Multiselect = true,
            CheckFileExists = true
        };

        if (dialog.ShowDialog() == true)
        {
            // Paths already in the list are skipped silently by exact string match. Each add
            // raises CollectionChanged and therefore revalidates.
            foreach (var fileName in dialog.FileNames)
            {
                if (!SelectedFiles.Contains(fileName))
                {
                    // The file's existence is checked again at add time even though the dialog
                    // already requires it. A missing file gets a warning naming its path and is
                    // left out.
                    if (File.Exists(fileName))
                    {
                        SelectedFiles.Add(fileName);
                    }
                    else
                    {
                        _messageService.ShowWarning(
                            string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_SelectFiles_FileNotFound, fileName));
                    }
                }
            }
        }
    }

    /// <summary>
    /// The selection is cleared after removal, so RemoveFileCommand cannot run twice on the same
    /// entry.
    /// </summary>
    private void ExecuteRemoveFile()
    {
        if (SelectedFile != null && SelectedFiles.Contains(SelectedFile))
        {
            SelectedFiles.Remove(SelectedFile);
            SelectedFile = null;
        }
    }

    private bool CanExecuteRemoveFile()
    {
        return SelectedFile != null;
    }

    private void ExecuteClearAll()
    {
        // Clear raises a single CollectionChanged, which updates HasFiles and makes validation
        // fail again.
        SelectedFiles.Clear();
        SelectedFile = null;
    }

    private bool CanExecuteClearAll()
    {
        return HasFiles;
    }

    #endregion
}
