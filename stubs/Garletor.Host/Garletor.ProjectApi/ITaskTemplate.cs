// Stand-in for the studio platform's batch task template.
namespace Garletor.ProjectApi
{
    public interface ITaskTemplate
    {
        string Id { get; }
        string Name { get; }
        bool IsLocallyExecutable { get; }
        bool SupportsFileType(TaskFileType fileType);
    }
}
