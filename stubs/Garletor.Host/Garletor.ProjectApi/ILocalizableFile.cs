// Stand-in for the studio platform's localizable project file, with its task history.
namespace Garletor.ProjectApi
{
    public interface ILocalizableFile : IProjectFile
    {
        bool IsSource { get; }
        IProjectFile SourceLanguageFile { get; }
        ITaskFile[] TaskFileHistory { get; }
    }
}
