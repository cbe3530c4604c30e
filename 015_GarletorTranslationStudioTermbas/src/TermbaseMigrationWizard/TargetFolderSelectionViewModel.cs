using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.UI;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Dialogs;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Common;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    /// <summary>
    /// Represents  ViewModel for  Target Folder Selection View.
    /// </summary>
    internal class TargetFolderSelectionViewModel : AbstractWizardPageViewModel<TermbaseMigrationWizardData>
    {
        #region Fields
        private readonly IMessageService _messageService;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for Target Folder Selection View Model. 
        /// </summary>
        public TargetFolderSelectionViewModel(IMessageService messageService)
        {
            _messageService = messageService;
            PageTitle = StringResources.TargetFolderSelectionPage_Title;
            PageDescription = StringResources.TargetFolderSelectionPage_Description;

            BrowseTargetFolderCommand = new RelayCommand(ExecuteBrowseTargetFolder);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected target directory path.
        /// </summary>
        public string SelectedTargetDirectory
        {
            get { return Get<string>(); }
            set
            {
                // The model is written only when Set reports a change and shared data has been
                // attached; a value set before SetSharedData stays in the view-model alone until
                // the sync below.
                if (Set(value) && _model != null)
                {
                    // Null is stored as an empty string so the shared data never holds null for
                    // the target directory.
                    _model.TargetDirectory = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the command to browse target folder.
        /// </summary>
        public ICommand BrowseTargetFolderCommand { get; private set; }

        /// <summary>
        /// Gets the help topic ID for this page.
        /// </summary>
        public override string HelpId => "Migrate_SDLTB_to_TTB";

        #endregion

        #region Methods

        /// <summary>
        /// Overrides Set Shared Data
        /// </summary>
        /// <param name="data"></param>
        public override void SetSharedData(TermbaseMigrationWizardData data)
        {
            base.SetSharedData(data);

            // sync property in the view-model if available to keep both in sync
            if (!string.IsNullOrEmpty(data?.TargetDirectory))
            {
                SelectedTargetDirectory = data.TargetDirectory;
            }
        }

        /// <summary>
        /// Overrides Submit.
        /// </summary>
        /// <returns></returns>
        public override bool Submit()
        {
            // Validation runs first and short-circuits, so base.Submit never runs for a missing or
            // nonexistent folder.
            return Validate() && base.Submit();
        }

        /// <summary>
        /// Validate target directory path against required and invalid path.
        /// </summary>
        public override bool Validate()
        {
            // Null and empty both count as missing; whitespace falls through to the existence
            // check.
            if (string.IsNullOrEmpty(SelectedTargetDirectory))
            {
                _messageService.ShowError(StringResources.RequiredTargetDirectoryErrorMessage);
                return false;
            }

            // The folder must already exist; this page never creates it.
            if (!Directory.Exists(SelectedTargetDirectory))
            {
                _messageService.ShowError(StringResources.TermbaseMigrationWizard_TargetFolder_NotFound);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Executes Browse Folder
        /// </summary>
        private void ExecuteBrowseTargetFolder()
        {
            var defaultDirectory = CommonPaths.DefaultTermbasesLocation;
            // The dialog starts in the current selection only if it still exists, otherwise in the
            // default termbases location.
            if (!string.IsNullOrEmpty(SelectedTargetDirectory) && Directory.Exists(SelectedTargetDirectory))
            {
                defaultDirectory = SelectedTargetDirectory;
            }

            var selectedPath = BrowseFolder(defaultDirectory);
            // A cancelled dialog returns null, which leaves the previous selection unchanged.
            if (!string.IsNullOrEmpty(selectedPath))              /* Check If Folder Is Selected */
            {
                SelectedTargetDirectory = selectedPath;
            }
        }

        /// <summary>
        /// Browse the Folder
        /// </summary>
        /// <param name="defaultDirectory"></param>
        /// <returns></returns>
        private string BrowseFolder(string defaultDirectory)
        {
            // The owner handle makes the folder dialog modal to the current window; it is disposed
            // after the dialog closes.
            using (var disposableWin32Window = GetOwner())  /* get the current window as win32 window */
            {
                using (var folderSelect = new FolderSelectDialog())
                {
                    folderSelect.InitialDirectory = defaultDirectory;
                    folderSelect.Title = StringResources.SelectFolderTitle;
                    if (folderSelect.ShowDialog(disposableWin32Window.Handle))
                    {
                        return folderSelect.FileName;
                    }
                }

                // Reached only when the dialog was not confirmed.
                return null;
            }
        }
        #endregion
    }
}
