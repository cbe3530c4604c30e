// Stand-in for the studio platform's manual task, assigned to a user.
using System;

namespace Garletor.ProjectApi
{
    public interface IManualTask : IScheduledTask
    {
        string AssignedTo { get; }
        string AssignedBy { get; }
        DateTime DueDate { get; }
    }
}
