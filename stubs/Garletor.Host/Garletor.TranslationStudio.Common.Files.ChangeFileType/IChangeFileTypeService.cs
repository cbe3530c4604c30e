// Stand-in for the studio's service that changes the file type of project files.
namespace Garletor.TranslationStudio.Common.Files.ChangeFileType
{
    public interface IChangeFileTypeService
    {
    }
}
