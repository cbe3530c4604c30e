// Stand-in for the studio platform's workflow: the task templates a project can run.
namespace Garletor.ProjectApi
{
    public interface IWorkflow
    {
        IComplexTaskTemplate[] ComplexTaskTemplates { get; }
        ITaskTemplate[] AutomaticTaskTemplates { get; }
    }
}
