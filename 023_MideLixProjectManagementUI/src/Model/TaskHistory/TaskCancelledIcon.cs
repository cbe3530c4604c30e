/*
 * Implements the status-icon interface with a status string that cannot change after construction.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

public class TaskCancelledIcon : ITaskStatusIcon
{
    public TaskCancelledIcon(string status)
    {
        Status = status;
    }

    public string Status { get; }
}
