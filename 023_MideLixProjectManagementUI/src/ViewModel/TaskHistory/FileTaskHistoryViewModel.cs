/*
 * Shows the task history of one selected file, driven by event-aggregator messages subscribed to
 * in the constructor. A project-change event records the current project and hides the panel. A
 * later file-selection event for that same project shows the panel and rebuilds TaskHistory only
 * when exactly one file is selected. The rebuild puts the source file's history ahead of the
 * selected file's own, keeps only entries without a parent, and wraps each in a TaskListItemModel.
 * Expander and focus events are matched against the Guid of the last recorded project.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Model;
using MideLix.ProjectManagement.UI.Model.TaskHistory;

namespace MideLix.ProjectManagement.UI.ViewModel.TaskHistory
{
    public class FileTaskHistoryViewModel : ViewModelBase, IFileTaskHistoryViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaskStatusIconFactory _taskStatusIconFactory;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IOpenTaskDetailsCommand _openTaskDetailsCommand;

        /// <summary>
        /// Last project taken from SelectedProjectChangedEvent, and null until one arrives;
        /// IsSupportedProject, the Guid guards and OnGotFocus all read it.
        /// </summary>
        private IProject _project;

        public FileTaskHistoryViewModel(IEventAggregator eventAggregator, ITaskStatusIconFactory taskStatusIconFactory,
            IManagerCommandsService managerCommandsService, IOpenTaskDetailsCommand openTaskDetailsCommand)
        {
            _eventAggregator = eventAggregator;
            _taskStatusIconFactory = taskStatusIconFactory;
            _managerCommandsService = managerCommandsService;
            _openTaskDetailsCommand = openTaskDetailsCommand;
            GotFocusCommand = new DelegateCommand(OnGotFocus);

            // Created once here; LoadTaskHistory clears and refills this same instance, and the
            // setter is not called again in this class.
            TaskHistory = new ObservableCollection<ITaskListItemModel>();

            _eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnFilesChangedEvent);
            _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnProjectChangedEvent);
            _eventAggregator.GetEvent<TaskHistoryExpanderSelectedEvent>().Subscribe(OnTaskHistoryExpandedEvent);
            _eventAggregator.GetEvent<TaskOutcomeDialogClosedEvent>().Subscribe(OnTaskOutComeDialogClosedEvent);
        }

        public string TaskHistoryType => StringResources.TaskListView_FileTaskHistory_Title;

        public bool IsTaskHistoryVisible
        {
            get => Get(() => IsTaskHistoryVisible);
            set => Set(() => IsTaskHistoryVisible, value);
        }

        public object CurrentItem
        {
            get => Get(() => CurrentItem);
            set => Set(() => CurrentItem, value);
        }

        public ObservableCollection<ITaskListItemModel> TaskHistory
        {
            get => Get(() => TaskHistory);
            set => Set(() => TaskHistory, value);
        }

        public bool IsTaskHistoryExpanded
        {
            get => Get(() => IsTaskHistoryExpanded);
            set => Set(() => IsTaskHistoryExpanded, value);
        }

        /// <summary>
        /// Not stored: each read asks the manager service about whatever _project currently holds.
        /// </summary>
        public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(_project);

        public DelegateCommand GotFocusCommand { get; }

        #region EventHandlers

        private void OnFilesChangedEvent(SelectedFilesChangedEvent eventArgs)
        {


            if (!IsSupportedProject)
            {
                return;
            }

            // A selection from any other project is ignored and leaves the panel as it was.
            if (!eventArgs.ProjectGuid.Equals(_project.Guid))
            {
                return;
            }

            // Take(2) counts at most two items, so this fails for none and for two or more. For
            // example, three selected files give Take(2).Count() == 2 and hide the panel.
            if (eventArgs.SelectedFiles == null ||
                eventArgs.SelectedFiles.Take(2).Count() != 1)
            {
                IsTaskHistoryVisible = false;
                return;
            }

            IsTaskHistoryVisible = true;
            // If the first file is not an ILocalizableFile, this passes null.
            // GetFullTaskFileHistory turns that into an empty history, so the panel is shown with
            // no rows.
            LoadTaskHistory(eventArgs.SelectedFiles[0] as ILocalizableFile);
        }

        private void OnProjectChangedEvent(SelectedProjectChangedEvent eventArgs)
        {
            // Only the first selected project is tracked, and an empty selection keeps the last
            // one; the panel stays hidden until a single file is selected.
            _project = eventArgs.SelectedProjects.FirstOrDefault() ?? _project;
            IsTaskHistoryVisible = false;
        }

        private void OnTaskHistoryExpandedEvent(TaskHistoryExpanderSelectedEvent e)
        {
            // Only expander changes for the tracked, supported project update the local expanded
            // flag.
            if (!IsSupportedProject || !e.ProjectId.Equals(_project.Guid))
                return;

            IsTaskHistoryExpanded = e.IsVisible;
        }

        private void OnTaskOutComeDialogClosedEvent(TaskOutcomeDialogClosedEvent e)
        {
            // CurrentItem is typed object, so the casts throw if it holds anything other than an
            // ITaskListItemModel. Setting false first makes the final assignment a change from
            // false even when the flag was already true.
            if (CurrentItem != null)
            {
                ((ITaskListItemModel)CurrentItem).GiveFocusToCell = false;
                ((ITaskListItemModel)CurrentItem).GiveFocusToCell = true;
            }
        }

        private void OnGotFocus()
        {
            // _project.Guid is read without a null check, so a project must have been recorded
            // before the focus command runs.
            _eventAggregator.Publish(new TaskHistoryExpanderButtonSelectedEvent(_project.Guid, IsTaskHistoryExpanded));
        }

        #endregion

        #region Helper Methods

        private void LoadTaskHistory(ILocalizableFile localizableFile)
        {
            // Old rows are cleared before the lookup, so a null file leaves the list empty.
            TaskHistory.Clear();

            var fullTaskHistory = GetFullTaskFileHistory(localizableFile);
            var topLevelTaskFiles = GetTopLevelTaskFiles(fullTaskHistory);

            foreach (var taskFile in topLevelTaskFiles)
            {
                // A task that is not an IScheduledTask reaches the icon factory as null, together
                // with the task file itself.
                var taskListItemModel = new TaskListItemModel(taskFile.Task, _taskStatusIconFactory.GetTaskStatusIcon(taskFile.Task as IScheduledTask, taskFile), _openTaskDetailsCommand);

                // The file view passes false here, while the project view passes true.
                taskListItemModel.GenerateTaskDetails(false);

                TaskHistory.Add(taskListItemModel);
            }
        }

        //Return the file's task history if it is a source file; otherwise add the task history from 
        //the source file and target file together. [Source history first]
        private ITaskFile[] GetFullTaskFileHistory(ILocalizableFile lf)
        {
            if (lf == null)
            {
                return Array.Empty<ITaskFile>();
            }

            var targetHistory = lf.TaskFileHistory;

            if (lf.IsSource)
            {
                return targetHistory;
            }

            // A target file whose SourceLanguageFile is missing or is not an ILocalizableFile
            // falls back to its own history alone.
            if (!(lf.SourceLanguageFile is ILocalizableFile sourceFile))
            {
                return targetHistory;
            }

            var sourceHistory = sourceFile.TaskFileHistory;

            // For example, 2 source entries and 3 target entries give a 5-slot array, with source
            // at indices 0–1 and target at 2–4.
            var composite = new ITaskFile[sourceHistory.Length + targetHistory.Length];
            Array.Copy(sourceHistory, composite, sourceHistory.Length);
            Array.Copy(targetHistory, 0, composite, sourceHistory.Length, targetHistory.Length);

            return composite;
        }

        //Get all tasks which do not have a parent task.
        private ITaskFile[] GetTopLevelTaskFiles(ITaskFile[] taskFiles)
        {
            // FindAll keeps the input order, so source entries stay ahead of target entries after
            // filtering.
            return Array.FindAll(taskFiles, taskFile => taskFile.ParentTaskFile == null);
        }

        public override string ToString()
        {
            // The resource title is the display text wherever this view model is turned into a
            // string.
            return TaskHistoryType;
        }

        #endregion

        //Nothing to dispose
        public void Dispose()
        {

        }
    }
}
