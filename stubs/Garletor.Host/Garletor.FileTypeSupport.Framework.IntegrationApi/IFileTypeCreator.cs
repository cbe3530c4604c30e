// Stand-in for the file type support framework's contract of a creator of file types.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeCreator
    {
    }
}
