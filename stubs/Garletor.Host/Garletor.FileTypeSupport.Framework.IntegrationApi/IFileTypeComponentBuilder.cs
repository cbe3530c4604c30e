// Stand-in for the studio platform's builder of a file type's components (parser, writer, detection), which a
// creator hands the new file type wizard as its template.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeComponentBuilder
    {
    }
}
