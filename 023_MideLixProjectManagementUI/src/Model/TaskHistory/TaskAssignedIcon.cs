/*
 * Holds a status string, set once in the constructor and read-only afterwards, behind the
 * status-icon interface.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory;

    public class TaskAssignedIcon : ITaskStatusIcon
    {
        public TaskAssignedIcon(string status)
        {
            Status = status;
        }
        public string Status { get; }
    }
