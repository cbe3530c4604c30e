// Stand-in for the studio platform's factory of file command groups.
namespace Garletor.TranslationStudio.Api.Common
{
    public interface ICommandsGroupHeaderFactory
    {
        ManagerFilesCommandGroup GetManagerFilesCommandGroup(string groupId, string insertAfter, string insertBefore, string title);
    }
}
