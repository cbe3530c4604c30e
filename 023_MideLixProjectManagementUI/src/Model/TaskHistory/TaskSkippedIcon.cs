/*
 * Implements ITaskStatusIcon by holding a status text that is fixed in the constructor and only
 * read afterwards.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

public class TaskSkippedIcon : ITaskStatusIcon
{
    public TaskSkippedIcon(string status)
    {
        Status = status;
    }

    public string Status { get; }
}
