using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

/// <summary>
/// One task of the task history, with its status icon and, once generated, its detail rows.
/// </summary>
public class TaskListItemModel : ViewModelBase, ITaskListItemModel
{
    public TaskListItemModel(ITaskBase task, ITaskStatusIcon taskStatusIcon, IOpenTaskDetailsCommand openTaskDetailsCommand)
    {
        Task = task;
        TaskStatusIcon = taskStatusIcon;
        OpenTaskDetailsCommand = openTaskDetailsCommand;
        TaskDetails = new ObservableCollection<ITaskDetailsModel>();
    }

    public ObservableCollection<ITaskDetailsModel> TaskDetails { get; }

    public ITaskBase Task { get; }

    public ITaskStatusIcon TaskStatusIcon { get; }

    public ICommand OpenTaskDetailsCommand { get; }

    public string Name => Task.Name;

    /// <summary>
    /// The user of a manual task; automatic tasks are assigned to no one.
    /// </summary>
    public string AssignedTo => (Task as IManualTask)?.AssignedTo ?? string.Empty;

    public string SelectedCellString { get => Get(() => SelectedCellString); set => Set(() => SelectedCellString, value); }

    public bool IsDetailsVisible { get => Get(() => IsDetailsVisible); set => Set(() => IsDetailsVisible, value); }

    public bool GiveFocusToCell { get => Get(() => GiveFocusToCell); set => Set(() => GiveFocusToCell, value); }

    /// <summary>
    /// The rows of the task's details: name, type and status, who created it and when, its dates and, for a manual
    /// task, who assigned it to whom. The project's history also shows the task's due date.
    /// </summary>
    public void GenerateTaskDetails(bool isForProject)
    {
        TaskDetails.Clear();
        var scheduledTask = Task as IScheduledTask;
        var manualTask = Task as IManualTask;
        Add(StringResources.TaskDetailModel_TaskNameCaption, Task.Name);
        Add(StringResources.TaskDetailModel_TaskTypeCaption,
            manualTask != null ? StringResources.TaskListView_ManualTask : StringResources.TaskListView_AutomaticTask, TaskStatusIcon);
        if (scheduledTask != null)
        {
            Add(StringResources.TaskDetailModel_CreatedByCaption, scheduledTask.CreatedBy);
            Add(StringResources.TaskDetailModel_CreatedAtCaption, Format(scheduledTask.CreatedAt));
            Add(StringResources.TaskDetailModel_StartedAtCaption, Format(scheduledTask.StartedAt));
            Add(StringResources.TaskDetailModel_CompletedAtCaption, Format(scheduledTask.CompletedAt));
        }
        if (manualTask != null)
        {
            Add(StringResources.TaskDetailModel_AssignedByCaption, manualTask.AssignedBy);
            Add(StringResources.TaskDetailModel_AssignedToCaption, manualTask.AssignedTo);
            if (isForProject)
            {
                Add(StringResources.TaskDetailModel_DueDateCaption, Format(manualTask.DueDate));
            }
        }
    }

    private void Add(string caption, string value, ITaskStatusIcon icon = null)
    {
        if (!string.IsNullOrEmpty(value))
        {
            TaskDetails.Add(new TaskDetailsModel(caption, value, icon));
        }
    }

    private static string Format(DateTime date) =>
        date == DateTime.MinValue || date == DateTime.MaxValue ? string.Empty : date.ToString(CultureInfo.CurrentCulture);
}
