/*
 * Stores the constructor's status string as given; no null or empty check applies.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

public class TaskFailedIcon : ITaskStatusIcon
{
    public TaskFailedIcon(string status)
    {
        Status = status;
    }

    public string Status { get; }
}
