// Stand-in for the studio platform's scheduled task.
using System;

namespace Garletor.ProjectApi
{
    public interface IScheduledTask : ITaskBase
    {
        TaskStatus Status { get; }
        ITaskResult Result { get; }
        string CreatedBy { get; }
        DateTime CreatedAt { get; }
        DateTime CompletedAt { get; }
        ITaskFile[] Files { get; }
    }
}
