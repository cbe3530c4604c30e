// Stand-in for the studio platform's automatic (batch) task and its reports.
namespace Garletor.ProjectApi
{
    public interface IAutomaticTask : IScheduledTask
    {
        ITaskTemplate TaskTemplate { get; }
        IReport[] Reports { get; }
    }
}
