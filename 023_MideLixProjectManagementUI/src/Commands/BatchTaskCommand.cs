/*
 * Opens the batch processing wizard from the manager view, either for the files selected there or
 * for the whole current project. The constructor subscribes to selected-files events, which store
 * the selection and raise CanExecuteChanged. CanExecute and Execute then read that shared
 * selection together with the service's current project. In Execute, projects flagged IsLCProject
 * first have their files opened asynchronously, and the wizard runs only afterwards on the
 * dispatcher; other projects go straight to ProcessAndRunWizard. That method closes matching
 * editor documents, runs the wizard, and on close offers to reopen those documents unless
 * alignment review is required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;


namespace MideLix.ProjectManagement.UI.Commands
{
	public class BatchTaskCommand : AbstractManagerCommand, IManagerFileMenuBarCommand, IManagerFileCommand, ICommand
	{

		/// <summary>
		/// Cleared before each wizard run and handed to the document-matching predicate while
		/// editors close. The same list is later passed to PromptReopenFileAfterBatchProcessing, so
		/// it has to stay untouched between ProcessAndRunWizard and HandleWizardClosed.
		/// </summary>
		private readonly IList<ITranslatableDocumentDescriptor> _descriptors = new List<ITranslatableDocumentDescriptor>();
        private readonly IBatchTaskCommandDependenciesProvider _dependencies;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly string _commandName;
        private readonly int _position;
        private readonly IProjectManagementService _service;
        /// <summary>
        /// Set only by the selected-files event. Null or empty means the command works on the whole
        /// current project.
        /// </summary>
        private IList<IProjectFile> _selectedFiles;
        private IProject _selectedProject;
        private IManagerFilesCommandInfo _info;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly ILogger<BatchTaskCommand> _logg;

        public BatchTaskCommand(
            IBatchTaskCommandDependenciesProvider batchTaskCommandDependenciesProvider,
            IEventAggregator eventAggregator,
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            string commandName,
            int position,
            IProjectManagementService service,
            IOpenFileExecuterFactory openFileExecuterFactory,
            IApplicationDispatcher dispatcher,
            ILogger<BatchTaskCommand> logg)
        {
            _dependencies = batchTaskCommandDependenciesProvider;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _commandName = commandName;
            _position = position;
            _service = service;
            _openFileExecuterFactory = openFileExecuterFactory;
            _dispatcher = dispatcher;
            _logg = logg;
            eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged);
        }


        public IManagerFilesCommandInfo Info
        {
            get
            {
                // Built lazily on first access and cached, so later reads return the same
                // instance.
                if (_info != null)
                {
                    return _info;
                }

                var group = _commandsGroupHeaderFactory.GetManagerFilesCommandGroup(
                    "ManagerViewBatchTasksGroupId",
                    "ManagerViewOpenFileGroupId",
                    "ManagerViewCheckInGroupId",
                    StringResources.ManagerView_BatchTasks_GroupTitle);

                _info = new ManagerFilesCommandInfo(ActionNames.BatchTasks.ToString(), _commandName, string.Empty, group, _position);
                return _info;
            }
        }

		public bool IsVisible => CanExecute(null);

        public override bool CanExecute(object parameter)
        {
            // Refreshes _selectedProject as a side effect of being queried.
            _selectedProject = _service.CurrentProject;

            // With no task template, the command is available only when custom task sequences are
            // enabled for the project.
            if (_dependencies.TaskTemplate == null
                && !_dependencies.BatchTaskCommandHelper.IsCustomTaskSequencesEnabled(_selectedProject))
            {
                return false;
            }

            if (_selectedFiles != null && _selectedFiles.Any())
            {
                // With a selection, every compatible file must support the template, and an empty
                // compatible set gives false. For example, with three files selected, two
                // compatible and one of those unsupported, the result is false.
                var files = _dependencies.CommandDataProvider.GetCompatibleFiles(_selectedFiles);
                return files.Any() && files.All(tf => _dependencies.BatchTaskCommandHelper.SupportsTemplate(tf, _dependencies.TaskTemplate));
            }

            if (_selectedProject != null)
            {
                // Target-language files and source-language files are checked together.
                var files = _selectedProject.GetTranslatableFiles().ToList();
                files.AddRange(_selectedProject.GetTranslatableFiles(_selectedProject.SourceLanguage));

                // A single file with an empty Guid disables the command for the whole project.
                if (files.Any(tf => tf.Guid == Guid.Empty))
                {
                    return false;
                }

                // Unlike the selection case, one supporting file is enough here.
                return files.Any(tf => _dependencies.BatchTaskCommandHelper.SupportsTemplate(tf, _dependencies.TaskTemplate));
            }

            return false;
        }

        public override void Execute(object parameter)
        {
            _selectedProject = _service.CurrentProject;
            if (_selectedProject.IsLCProject)
            {
                // Kept so that the wizard later receives the user's original, possibly empty,
                // selection rather than every file opened below.
                var originalSelectedFiles = _selectedFiles;
                if (_selectedFiles == null || !_selectedFiles.Any())
                {
                    // With no selection, all translatable files of the project are opened.
                    _selectedFiles = _selectedProject.GetTranslatableFiles();
                }

                var openFilesExecuter = _openFileExecuterFactory.GetOpenFileExecuter(_selectedProject);
                // The continuation runs on the synchronization context captured when Execute is
                // called. A faulted task is logged and no wizard is shown; the wizard runs only
                // when OpenFilesAsync reports true.
                Task.Run(async () => await openFilesExecuter.OpenFilesAsync(_selectedFiles.ToArray(), false))
                    .ContinueWith(t =>
                    {
                        if (t.IsFaulted)
                        {
                            _logg.LogError(t.Exception, t.Exception.Message);
                        }
                        else if (t.Result)
                        {
                            _selectedFiles = originalSelectedFiles;
                            _dispatcher.BeginInvoke(() =>
                            {
                                ProcessAndRunWizard();
                            });
                        }

                    }, TaskScheduler.FromCurrentSynchronizationContext());

            }
            else
            {
                ProcessAndRunWizard();
                                
            }

        }

        private void ProcessAndRunWizard()
        {
            var wizardData = _dependencies.CommandDataProvider.GetBatchProcessingWizardData(_selectedProject, _selectedFiles);
            // Null wizard data means there is nothing to run.
            if (wizardData == null)
            {
                return;
            }

            // Saved so the view can be restored once the documents are closed.
            var originalView = _dependencies.StudioWindow.ActiveView;

            _descriptors.Clear();

            // If closing the documents does not succeed, the wizard is not shown.
            if (!_dependencies.EditorService.CloseAllDocuments(d => _dependencies.BatchTaskCommandHelper.IsMatchingDocument(d, _selectedProject.Guid, _descriptors), true))
            {
                return;
            }

            _dependencies.StudioWindow.ActiveView = originalView;

            RunBatchProcessingWizard(wizardData);
        }

        private void RunBatchProcessingWizard(IBatchProcessingSharedData wizardData)
        {
            var wizard = _dependencies.BatchProcessingWizardFactory.CreateBatchProcessingWizard(wizardData);
            // The handler detaches itself when the wizard closes, so each run triggers it only
            // once.
            wizard.Closed += HandleWizardClosed;
            wizard.ShowDialog();
        }

        private void HandleWizardClosed(object sender, WizardClosedEventArgs<IBatchProcessingSharedData> e)
        {
            if (sender is IWizard<IBatchProcessingSharedData> wizard)
            {
                wizard.Closed -= HandleWizardClosed;
            }

            // A finished run that needs alignment review skips the reopen prompt. Cancelled runs,
            // or runs needing no review, still prompt for the documents closed earlier.
            if (e.IsFinished && _dependencies.BatchTaskCommandHelper.RequireAlignmentReview(e.Data))
            {
                return;
            }

            _dependencies.EditorService.PromptReopenFileAfterBatchProcessing(_descriptors);
        }

        private void OnSelectedFilesChanged(SelectedFilesChangedEvent fileChangedEvent)
        {
            _selectedFiles = fileChangedEvent.SelectedFiles;
            // Raises CanExecuteChanged so bound UI queries CanExecute again against the new
            // selection.
            OnCanExecuteChanged();
        }

#pragma warning disable S1186 // Methods should not be empty

        /// <summary>
        /// These explicit interface members only forward to the base command's icon, notification
        /// and event.
        /// </summary>
        DrawingImage IManagerFileCommand.Icon { get => base.Icon; set => base.Icon = value; }

        void IManagerFileCommand.OnCanExecuteChanged() => base.OnCanExecuteChanged();

        event EventHandler ICommand.CanExecuteChanged
        {
            add => base.CanExecuteChanged += value;
            remove => base.CanExecuteChanged -= value;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposing the dependency provider is the only cleanup this command performs.
            _dependencies?.Dispose();
        }

#pragma warning restore S1186 // Methods should not be empty
    }

}
