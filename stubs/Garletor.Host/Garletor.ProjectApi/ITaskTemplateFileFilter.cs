// Stand-in for the studio platform's file filter of a task template.
namespace Garletor.ProjectApi
{
    public interface ITaskTemplateFileFilter
    {
        bool SupportsFile(ITranslatableFile file);
    }
}
