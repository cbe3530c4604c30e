/*
 * Keeps a list of open file-based termbases in step with a persisted list of their paths, and
 * raises events when termbases open or close or the selection changes. OnStart gets a loaded
 * repository from the factory and builds a management object for each stored path that still
 * exists. Opening, creating and removing update both the in-memory list and the repository, so
 * OnStart must run before them. OnStop and the application-stop event both save the repository;
 * only OnStop closes the termbases and empties the list.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.ManagementObjects;
using Garletor.TranslationStudio.TermbaseManager.Repository;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;

namespace Garletor.TranslationStudio.TermbaseManager.Services
{
    /// <summary>
    /// Service for managing Termbases in the solution.
    /// </summary>
    internal class TermbaseManagementService : AbstractService, ITermbaseManagementService
    {
        private readonly ITermbaseRepositoryFactory _repositoryFactory;
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly ICreateFileBasedDialogLauncher _dialogLauncher;
        /// <summary>
        /// Resolved from the plugin manager rather than injected, and used only by
        /// CreateFileBasedTermbase to write a new termbase file.
        /// </summary>
        private readonly ISQLFileBasedTermbase _sQLFileBasedTermbase;
        private readonly ILogger<TermbaseManagementService> _logger;
        /// <summary>
        /// Null until OnStart runs; not readonly because OnStart may swap in an empty repository
        /// after a load failure.
        /// </summary>
        private ITermbaseRepository _repository;
        /// <summary>
        /// No two entries share a path, because OpenFileBasedTermbase compares paths
        /// case-insensitively before adding.
        /// </summary>
        private readonly List<ITermbaseManagementObject> _termbases;
        private ITermbaseManagementObject _selectedTermbase;

        /// <summary>
        /// Raised only by OpenFileBasedTermbase; termbases loaded in OnStart are added without this
        /// event.
        /// </summary>
        public event EventHandler<TermbaseManagementObjectEventArgs> TermbaseOpened;
        /// <summary>
        /// Raised only by RemoveTermbase; OnStop closes termbases without raising it.
        /// </summary>
        public event EventHandler<TermbaseManagementObjectEventArgs> TermbaseClosed;
        public event EventHandler SelectedTermbaseChanged;

        /// <summary>
        /// Gets the TermbaseList 
        /// </summary>
        public IReadOnlyList<ITermbaseManagementObject> Termbases => _termbases.AsReadOnly();

        /// <summary>
        /// Gets or sets the currently selected termbase.
        /// </summary>
        public ITermbaseManagementObject SelectedTermbase
        {
            get => _selectedTermbase;
            set
            {
                // The interface operands are compared by reference, so assigning the same object
                // again raises nothing, and null is accepted to clear the selection.
                if (_selectedTermbase != value)
                {
                    _selectedTermbase = value;
                    OnSelectedTermbaseChanged();
                }
            }
        }

        /// <summary>
        /// Gets the Termbase Manager View.
        /// </summary>
        public ITermbaseManagerView TermbaseManagerView
        {
            get
            {
                // Reading this property switches the window's active view as a side effect, then
                // casts it; the cast throws if that view is not an ITermbaseManagerView.
                SwitchToTermbaseManagerView();
                return (ITermbaseManagerView)_studioWindow.ActiveView;
            }
        }
        #region Constructor
        public TermbaseManagementService(
               ITermbaseRepositoryFactory repositoryFactory,
               IStudioWindow studioWindow,
               IMessageService messageService,
               IEventAggregator eventAggregator,
               ICreateFileBasedDialogLauncher dialogLauncher,
                ILoggerFactory loggerFactory)
        {
            _repositoryFactory = repositoryFactory ?? throw new ArgumentNullException(nameof(repositoryFactory));
            _studioWindow = studioWindow ?? throw new ArgumentNullException(nameof(studioWindow));
            _messageService = messageService ?? throw new ArgumentNullException(nameof(messageService));
            _dialogLauncher = dialogLauncher ?? throw new ArgumentNullException(nameof(dialogLauncher));
            // A null factory leaves _logger null, and every log call below uses ?. so logging is
            // then skipped.
            _logger = loggerFactory?.CreateLogger<TermbaseManagementService>();
            _termbases = new List<ITermbaseManagementObject>();

            _sQLFileBasedTermbase = StudioPluginManager.Resolve<ISQLFileBasedTermbase>();

            IEventAggregator eventAgg = eventAggregator ?? throw new ArgumentNullException(nameof(eventAggregator));
            // The repository is also saved when the application stops, in addition to the save in
            // OnStop.
            eventAgg.GetEvent<OnApplicationStopEvent>().Subscribe(OnApplicationStop);

        }
        #endregion

        #region OnStart/OnStop

        /// <summary>
        /// Opens the repository and opens the terminology databases.
        /// </summary>
        protected override void OnStart()
        {
            try
            {
                _repository = _repositoryFactory.OpenTermbaseRepository();

                foreach (var filePath in _repository.TermbasePaths)
                {

                    // The try sits inside the loop, so a termbase that fails to load is logged and
                    // skipped while the rest still load. Its path stays in the repository.
                    try
                    {
                        // This checks again that the file exists, covering a file that was deleted
                        // after the repository loaded its paths.
                        if (File.Exists(filePath))
                        {
                            var termbase = new FileBasedTermbaseManagementObject(this, filePath);
                            _termbases.Add(termbase);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger?.LogWarning(ex, "Failed to load termbase: {FilePath}", filePath);
                    }
                }

            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to load termbase repository");
                // The fallback repository starts empty and is not loaded. Its Save writes only the
                // paths added from then on, so the next save replaces the file's earlier list.
                _repository = _repositoryFactory.CreateTermbaseRepository();
            }
        }

        /// <summary>
        /// Saves the repository an close the terminology databases.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                // Saving happens first, and a failure is only logged, so the termbases below are
                // still closed.
                _repository?.Save();

            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to save termbase repository.");

            }

            // The loop runs over a snapshot, so changes to _termbases while termbases close do not
            // disturb it.
            foreach (var termbase in _termbases.ToList())
            {
                try
                {
                    termbase.Close();
                }
                catch (Exception ex)
                {
                    _logger?.LogWarning(ex, "Failed to close termbase: " + termbase.Name);
                }
            }

            // The list is emptied even when some Close calls failed.
            _termbases.Clear();

        }
        #endregion

        #region  Service Methods
        /// <summary>
        /// Returns a new object, the one already open, or null for a missing file, a wrong
        /// extension or a failed open. Only an empty or whitespace path throws.
        /// </summary>
        public ITermbaseManagementObject OpenFileBasedTermbase(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException(StringResources.TermbaseManager_Service_Error_FilePathNullOrEmpty, nameof(filePath));
            }

            if (!File.Exists(filePath))
            {
                _messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_Service_Error_TermbaseNotFound, filePath),
                                          StringResources.TermbaseManager_Service_Error_TermbaseNotFound_Title);
                return null;
            }

            // The repository's AddTermbase also requires a ".ttb" ending and throws otherwise;
            // that exception would reach the catch below.
            if (!filePath.EndsWith(StringResources.TermbaseManager_Service_TtbExtension, StringComparison.OrdinalIgnoreCase))
            {
                _messageService.ShowError(StringResources.TermbaseManager_Service_Error_InvalidExtension,
                                          StringResources.TermbaseManager_Service_Error_InvalidExtension_Title);
                return null;
            }

            // Prevent Opening Duplicate Termbase
            var existing = _termbases.FirstOrDefault(tb => string.Equals(tb.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
            // For example, "C:\TB\a.ttb" matches an open "c:\tb\A.TTB". The existing object is
            // returned without raising TermbaseOpened or switching views.
            if (existing != null)
            {
                _messageService.ShowInformation(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_Service_Info_AlreadyOpen, existing.Name));
                return existing;
            }

            try
            {
                var term = new FileBasedTermbaseManagementObject(this, filePath);
                // The object is listed first, then its path is recorded (AddTermbase saves the
                // repository file at once for a new path), then listeners are told, then the view
                // is switched.
                _termbases.Add(term);
                _repository.AddTermbase(filePath);
                OnTermbaseOpened(term);
                SwitchToTermbaseManagerView();
                _logger?.LogInformation("Opened termbase: " + filePath);
                return term;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to open termbase: " + filePath);
                _messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_Service_Error_CannotOpen, ex.Message), StringResources.TermbaseManager_Service_Error_CannotOpen_Title);
                return null;
            }
        }

        public ITermbaseManagementObject CreateFileBasedTermbase()
        {
            try
            {

                var createData = new CreateFileBasedTermbaseWizardData();
                var result = _dialogLauncher.ShowCreateFileBasedTermbase(createData);

                // If the dialog is cancelled or gives no definition editor, the method returns
                // null without any message.
                if (result && createData.TermbaseDefinitionEditor != null)
                {
                    bool createSuccess = _sQLFileBasedTermbase.Create(createData.TermbaseDefinitionEditor);

                    if (createSuccess && !string.IsNullOrEmpty(createData.Path))
                    {
                        // The newly written file is closed in the shared SQL object and reopened
                        // by path. This way it passes through the duplicate check, persistence and
                        // the TermbaseOpened event.
                        _sQLFileBasedTermbase.Close();
                        var openTermbaseManageObj = OpenFileBasedTermbase(createData.Path);
                        return openTermbaseManageObj;
                    }
                    else
                    {
                        // This is also reached when Create succeeds but the wizard gave an empty
                        // path.
                        _messageService.ShowError(StringResources.TermbaseManager_Service_Error_CreateFailed, StringResources.TermbaseManager_Service_Error_CreateFailed_Title);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to create termbase");
                _messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_Service_Error_CreateException, ex.Message),
                                          StringResources.TermbaseManager_Service_Error_CreateFailed_Title);
            }

            return null;
        }
         

        /// <summary>
        /// Returns true only when the user answers Yes and every removal step completes. A null
        /// argument returns false without asking.
        /// </summary>
        public bool RemoveTermbase(ITermbaseManagementObject termbase)
        {
            if (termbase == null)
            {
                return false; 
            }

            var result = _messageService.AskQuestion(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_Service_Confirmation_RemoveTermbase, termbase.Name),
                                                     StringResources.TermbaseManager_Service_Confirmation_RemoveTermbase_Title,
                                                     Garletor.Platform.Interfaces.UI.Buttons.Yes | Garletor.Platform.Interfaces.UI.Buttons.No);
            // Any answer other than Yes cancels the removal, and nothing is changed.
            if (result != Garletor.Platform.Interfaces.UI.Buttons.Yes)
            {
                return false;
            }

            try
            {
                // The termbase leaves the list and the saved repository before it is closed, so a
                // failing Close still leaves it unregistered.
                _termbases.Remove(termbase);
                _repository.RemoveTermbase(termbase.FilePath);
                termbase.Close();
                OnTermbaseClosed(termbase);

                // The selection is cleared last, so SelectedTermbaseChanged follows
                // TermbaseClosed.
                if (SelectedTermbase == termbase)
                {
                    SelectedTermbase = null;
                }

                _logger?.LogInformation("Removed termbase: " + termbase.FilePath);
                return true;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to remove termbase: " + termbase.FilePath);
                _messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_Service_Error_RemoveException, ex.Message), 
                    StringResources.TermbaseManager_Service_Error_RemoveException_Title);
                return false;
            }
        }
        #endregion

        public void SwitchToTermbaseManagerView()
        {
            // The view is looked up by a fixed key in the window's view collection.
            _studioWindow.ActiveView = _studioWindow.Views["TermbaseManagerView"];
        }

        #region Event handler

        private void OnTermbaseOpened(ITermbaseManagementObject termbase)
        {
            TermbaseOpened?.Invoke(this, new TermbaseManagementObjectEventArgs(termbase));
        }

        private void OnTermbaseClosed(ITermbaseManagementObject termbase)
        {
            TermbaseClosed?.Invoke(this, new TermbaseManagementObjectEventArgs(termbase));
        }

        private void OnSelectedTermbaseChanged()
        {
            SelectedTermbaseChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Saves the path list only; open termbases are not closed here.
        /// </summary>
        private void OnApplicationStop(OnApplicationStopEvent e)
        {
            try
            {
                _repository?.Save();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Failed to save repository on application stop.");

            }
        }

        #endregion
    }
}
