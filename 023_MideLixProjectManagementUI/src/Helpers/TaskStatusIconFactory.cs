/*
 * Maps task state to a status icon with a localised label, either for one file within a task or
 * for the task as a whole. The per-file overload checks failure first and completeness second. The
 * task-level overload switches on status alone and throws for any status it does not list.
 */
using System;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Model;
using MideLix.ProjectManagement.UI.Model.TaskHistory;
using TaskStatus = Garletor.ProjectApi.TaskStatus;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class TaskStatusIconFactory : ITaskStatusIconFactory
{
    /// <inheritdoc />
    public ITaskStatusIcon GetTaskStatusIcon(IScheduledTask task, ITaskFile taskFile)
    {
        if (task.Status == TaskStatus.Cancelled ||
            task.Status == TaskStatus.Failed) return new TaskFailedIcon(StringResources.TaskStatus_Failed);

        // Task errors mark every file as failed even when the file itself is done; for example, a
        // complete file in a task whose result has errors shows the failed icon.
        if (taskFile.IsFailed || task.Result.HasErrors) return new TaskFailedIcon(StringResources.TaskStatus_Failed);

        if (!taskFile.IsComplete)
        {
            // An incomplete file in a task that is still only created shows as assigned; any other
            // status reaching here, such as Executing, shows as started.
            if (task.Status == TaskStatus.Created) return new TaskAssignedIcon(StringResources.TaskStatus_Assigned);

            return new TaskStartedIcon(StringResources.TaskStatus_Started);
        }

        return new TaskCompletedIcon(StringResources.TaskStatus_Completed);
    }

    /// <inheritdoc />
    public ITaskStatusIcon GetTaskStatusIcon(IScheduledTask currentTask)
    {
        switch (currentTask.Status)
        {
            case TaskStatus.Created:
            {
                // Among created tasks, only manual ones show as assigned; the rest show as
                // started.
                if (currentTask is IManualTask) return new TaskAssignedIcon(StringResources.TaskStatus_Assigned);

                return new TaskStartedIcon(StringResources.TaskStatus_Started);
            }
            case TaskStatus.Executing:
            case TaskStatus.Reverting:
                return new TaskStartedIcon(StringResources.TaskStatus_Started);
            case TaskStatus.Cancelled:
                return new TaskCancelledIcon(StringResources.TaskStatus_Cancelled);
            case TaskStatus.Failed:
            // Reverted tasks share the failed icon rather than having an icon of their own.
            case TaskStatus.Reverted:
                return new TaskFailedIcon(StringResources.TaskStatus_Failed);
            case TaskStatus.Completed:
                return new TaskCompletedIcon(StringResources.TaskStatus_Completed);
            case TaskStatus.Skipped:
                return new TaskSkippedIcon(StringResources.TaskStatus_Skipped);
            default:
                throw new ArgumentException(nameof(currentTask.Status));
        }
    }
}
