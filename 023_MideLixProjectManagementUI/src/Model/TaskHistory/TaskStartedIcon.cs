/*
 * Implements ITaskStatusIcon with one read-only status text, which is set once when the object is
 * constructed.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

public class TaskStartedIcon : ITaskStatusIcon
{
    public TaskStartedIcon(string status)
    {
        Status = status;
    }

    public string Status { get; }
}
