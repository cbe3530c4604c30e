/*
 * Holds one caption and value row of a task's details, with an optional status icon.
 * TaskListItemModel passes the icon only for the task type row.
 */
using Garletor.Desktop.Platform.MVVM;
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

/// <summary>
/// One caption and value row of a task's details.
/// </summary>
public class TaskDetailsModel : ViewModelBase, ITaskDetailsModel
{
    public TaskDetailsModel(string detailName, string detail, ITaskStatusIcon taskStatusIcon = null)
    {
        DetailName = detailName;
        Detail = detail;
        TaskStatusIcon = taskStatusIcon;
    }

    /// <summary>
    /// Each property is read and written through the base class's Get and Set, keyed by the
    /// property expression.
    /// </summary>
    public string Detail { get => Get(() => Detail); set => Set(() => Detail, value); }

    public string DetailName { get => Get(() => DetailName); set => Set(() => DetailName, value); }

    public ITaskStatusIcon TaskStatusIcon { get => Get(() => TaskStatusIcon); set => Set(() => TaskStatusIcon, value); }

    public string SelectedCellString { get => Get(() => SelectedCellString); set => Set(() => SelectedCellString, value); }
}
