/*
 * Declares a factory for task status icons, either for a whole scheduled task or for one file
 * within that task.
 */
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface ITaskStatusIconFactory
    {
        ITaskStatusIcon GetTaskStatusIcon(IScheduledTask task);
        ITaskStatusIcon GetTaskStatusIcon(IScheduledTask task, ITaskFile taskFile);
    }
}
