/*
 * Shows the whole project's task history, automatic and manual tasks together, and starts out
 * visible. A project-change event records the first selected project. It then either loads that
 * project's history or hides the panel when the manager service reports the project unsupported.
 * File-selection events show and reload the panel when zero or several files are selected, and
 * hide it when exactly one is. A closed or finished batch-task wizard for the tracked project
 * reloads the list while it is visible. Expander and focus events are matched against the same
 * project's Guid.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Model;
using MideLix.ProjectManagement.UI.Model.TaskHistory;

namespace MideLix.ProjectManagement.UI.ViewModel.TaskHistory
{
    public class ProjectTaskHistoryViewModel : ViewModelBase, IProjectTaskHistoryViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaskStatusIconFactory _taskStatusIconFactory;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IOpenTaskDetailsCommand _openTaskDetailsCommand;

        /// <summary>
        /// Last project taken from SelectedProjectChangedEvent, and null until one arrives;
        /// LoadTaskHistory reads its automatic and manual task arrays.
        /// </summary>
        private Garletor.ProjectApi.IProject _project;

        public ProjectTaskHistoryViewModel(IEventAggregator eventAggregator,
            ITaskStatusIconFactory taskStatusIconFactory, IManagerCommandsService managerCommandsService,
            IOpenTaskDetailsCommand openTaskDetailsCommand)
        {
            // Set before any event arrives, so the panel starts shown, though the list stays empty
            // until a project is recorded and loaded.
            IsTaskHistoryVisible = true;
            _eventAggregator = eventAggregator;
            _taskStatusIconFactory = taskStatusIconFactory;
            _managerCommandsService = managerCommandsService;
            _openTaskDetailsCommand = openTaskDetailsCommand;
            GotFocusCommand = new DelegateCommand(OnGotFocus);

            // Created once; LoadTaskHistory clears and refills this instance rather than assigning
            // a new one.
            TaskHistory = new ObservableCollection<ITaskListItemModel>();

            _eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnFilesChangedEvent);
            _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnProjectChangedEvent);
            _eventAggregator.GetEvent<BatchTaskWizardClosedOrFinished>().Subscribe(OnBatchTaskFinishedEvent);
            _eventAggregator.GetEvent<TaskHistoryExpanderSelectedEvent>().Subscribe(OnTaskHistoryExpandedEvent);
            _eventAggregator.GetEvent<TaskOutcomeDialogClosedEvent>().Subscribe(OnTaskOutcomeDialogClosedEvent);
        }

        public string TaskHistoryType => StringResources.TaskListView_ProjectTaskHistory_Title;

        public bool IsTaskHistoryVisible
        {
            get => Get(() => IsTaskHistoryVisible);
            set => Set(() => IsTaskHistoryVisible, value);
        }

        public bool IsTaskHistoryExpanded
        {
            get => Get(() => IsTaskHistoryExpanded);
            set => Set(() => IsTaskHistoryExpanded, value);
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

        /// <summary>
        /// Not stored: each read asks the manager service about whatever _project currently holds.
        /// </summary>
        public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(_project);

        public DelegateCommand GotFocusCommand { get; }

        #region EventHandlers

        private void OnFilesChangedEvent(SelectedFilesChangedEvent eventArgs)
        {
            // Unlike the file view, an unsupported project also hides this panel on selection
            // changes.
            if (!IsSupportedProject)
            {
                IsTaskHistoryVisible = false;
                return;
            }

            // A null, empty or multiple selection shows the project history. For example, with
            // three files Take(2).Count() is 2, and with none Any() is false.
            if (eventArgs.SelectedFiles == null ||
                !eventArgs.SelectedFiles.Any() ||
                eventArgs.SelectedFiles.Take(2).Count() != 1)
            {
                IsTaskHistoryVisible = true;
                LoadTaskHistory();
                return;
            }

            // Exactly one selected file hides this panel.
            IsTaskHistoryVisible = false;
        }

        private void OnProjectChangedEvent(SelectedProjectChangedEvent eventArgs)
        {
            // Only the first selected project is used, and an empty selection keeps the last one;
            // an unsupported project hides the panel without loading.
            _project = eventArgs.SelectedProjects.FirstOrDefault() ?? _project;

            if (IsSupportedProject)
            {
                IsTaskHistoryVisible = true;
                LoadTaskHistory();
            }
            else
            {
                IsTaskHistoryVisible = false;
            }
        }


        private void OnBatchTaskFinishedEvent(BatchTaskWizardClosedOrFinished eventArgs)
        {
            if (IsSupportedProject == false)
            {
                return;
            }

            // Reloads only for the tracked project and only while visible. A hidden panel gets its
            // rows on the next project or selection event that shows it.
            if (eventArgs.ProjectGuid.Equals(_project.Guid) && IsTaskHistoryVisible)
            {
                LoadTaskHistory();
            }
        }

        private void OnTaskHistoryExpandedEvent(TaskHistoryExpanderSelectedEvent e)
        {
            if (!IsSupportedProject || !e.ProjectId.Equals(_project.Guid))
                return;
            IsTaskHistoryExpanded = e.IsVisible;
        }

        private void OnTaskOutcomeDialogClosedEvent(TaskOutcomeDialogClosedEvent e)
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

        #endregion

        #region Helper Methods

        private void LoadTaskHistory()
        {
            // Rows are cleared first, so if either task array is null the list ends up empty
            // rather than partly filled.
            TaskHistory.Clear();
            
            var autoTasks = _project.AutomaticTasks;
            var manualTasks = _project.ManualTasks;

            if (autoTasks == null || manualTasks == null)
            {
                return;
            }
            
            // Automatic tasks come first. For example, 4 automatic and 2 manual tasks give 6
            // slots, with automatic at indices 0–3 and manual at 4–5.
            var allTasks = new Garletor.ProjectApi.IScheduledTask[autoTasks.Length + manualTasks.Length];
            Array.Copy(autoTasks, allTasks, autoTasks.Length);
            Array.Copy(manualTasks, 0, allTasks, autoTasks.Length, manualTasks.Length);

            // Every task is listed, automatic and manual alike, with no parent filtering as in the
            // file view. The icon comes from the factory overload that takes only the task.
            foreach (var automaticTask in allTasks)
            {
                var taskStatusIcon = _taskStatusIconFactory.GetTaskStatusIcon(automaticTask);
                var taskListItemModel = new TaskListItemModel(automaticTask, taskStatusIcon, _openTaskDetailsCommand);
                // The project view passes true here, while the file view passes false.
                taskListItemModel.GenerateTaskDetails(true);
                TaskHistory.Add(taskListItemModel);
            }
        }

        private void OnGotFocus()
        {
            // _project.Guid is read without a null check, so a project must have been recorded
            // before the focus command runs.
            _eventAggregator.Publish(new TaskHistoryExpanderButtonSelectedEvent(_project.Guid, IsTaskHistoryExpanded));
        }

        #endregion

        public override string ToString()
        {
            return TaskHistoryType;
        }

        //Nothing to dispose
        public void Dispose()
        {

        }
    }
}
