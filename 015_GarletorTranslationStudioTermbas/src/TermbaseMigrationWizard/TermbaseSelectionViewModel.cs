using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.UI;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Common;
using System.IO;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    /// <summary>
    /// Represents  ViewModel for  Termbase Selection View.
    /// </summary>
    internal class TermbaseSelectionViewModel : AbstractWizardPageViewModel<TermbaseMigrationWizardData>
    {
        #region Fields
        private readonly IMessageService _messageService;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for Termbase Selection View Model. 
        /// </summary> 
        public TermbaseSelectionViewModel(IMessageService messageService)
        {
            _messageService = messageService;
            PageTitle = StringResources.TermbaseSelection;
            BrowseTermbaseCommand = new RelayCommand(ExecuteBrowseTermbase);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected termbase path.
        /// </summary>
        public string SelectedTermbasePath
        {
            get { return Get<string>(); }
            set
            {
                // As on the target page, the model is updated only on a real change and only after
                // shared data is attached.
                if (Set(value) && _model != null)
                {
                    _model.SelectedTermbasePath = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the command to browse termbase.
        /// </summary>
        public ICommand BrowseTermbaseCommand { get; private set; }

        /// <summary>
        /// Gets the help topic ID for this page.
        /// </summary>
        public override string HelpId => "Migrate_SDLTB_to_TTB";
        #endregion

        #region Methods

        /// <summary>
        /// Override Set Shared Data.
        /// </summary> 
        public override void SetSharedData(TermbaseMigrationWizardData data)
        {
            base.SetSharedData(data);
            // Reads _model rather than data, so this relies on base.SetSharedData having stored
            // data; a null data would fail here.
            PageDescription = _model.TermbaseSelectionPageDescription;

            // sync property in the view-model if available to keep both in sync
            if (!string.IsNullOrEmpty(data?.SelectedTermbasePath))
            {
                SelectedTermbasePath = data.SelectedTermbasePath;
            }
        }

        /// <summary>
        /// Validate Path.
        /// </summary>
        /// <returns></returns>
        public bool ValidatePath()
        {
            // Empty means not chosen; the error is shown and the page stays.
            if (string.IsNullOrEmpty(SelectedTermbasePath))
            {
                _messageService.ShowError(StringResources.RequiredTermbaseErrorMessage);
                return false;
            }
            // Only an existing file passes; the extension is not checked here and relies on the
            // browse filter.
            if (!File.Exists(SelectedTermbasePath))
            {
                _messageService.ShowError(StringResources.TermbaseMigrationWizard_TermbaseFilePath_NotFound);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Submits and validates page model.
        /// </summary>
        public override bool Submit()
        {
            // ValidatePath short-circuits, so an invalid path never reaches base.Submit.
            return ValidatePath() && base.Submit();
        }

        /// <summary>
        /// Executes Browse Termbase.
        /// </summary>
        private void ExecuteBrowseTermbase()
        {
            var defaultDirectory = CommonPaths.DefaultTermbasesLocation;

            if (!string.IsNullOrEmpty(SelectedTermbasePath))
            {
                // The dialog opens in the folder of the previous choice when that folder still
                // exists.
                var selectedDirectory = Path.GetDirectoryName(SelectedTermbasePath);
                if (Directory.Exists(selectedDirectory))
                {
                    defaultDirectory = selectedDirectory;
                }
            }

            var termbaseFilePath = CommonPaths.OpenWpfTermbase(_model.TermbaseSelectionTitle, _model.FileFilter, defaultDirectory);

            // An empty result means the browse was cancelled and the previous path is kept.
            if (!string.IsNullOrEmpty(termbaseFilePath))
            {
                SelectedTermbasePath = termbaseFilePath;
            }
        }
        #endregion
    }
}
