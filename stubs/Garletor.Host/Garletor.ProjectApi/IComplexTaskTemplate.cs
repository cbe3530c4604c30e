// Stand-in for the studio platform's task sequence template.
namespace Garletor.ProjectApi
{
    public interface IComplexTaskTemplate : ITaskTemplate
    {
        ITaskTemplate[] SubTaskTemplates { get; }
    }
}
