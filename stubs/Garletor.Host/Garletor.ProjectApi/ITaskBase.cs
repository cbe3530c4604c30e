// Stand-in for the studio platform's task.
using System;

namespace Garletor.ProjectApi
{
    public interface ITaskBase
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        DateTime StartedAt { get; }
        IProject Project { get; }
    }
}
