// Stand-in for the file type support framework's file type manager (no member is called here).
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeManager
    {
    }
}
