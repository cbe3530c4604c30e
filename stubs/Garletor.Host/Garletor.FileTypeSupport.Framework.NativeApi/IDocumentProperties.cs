// Stand-in for the file type framework's properties of a document.
namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    public interface IDocumentProperties
    {
        string LastOpenedAsPath { get; }
    }
}
