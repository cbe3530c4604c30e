/*
 * Wraps the given status string, unchecked and unchanged, as a read-only status-icon value.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

public class TaskCompletedIcon : ITaskStatusIcon
{
    public TaskCompletedIcon(string status)
    {
        Status = status;
    }

    public string Status { get; }
}
