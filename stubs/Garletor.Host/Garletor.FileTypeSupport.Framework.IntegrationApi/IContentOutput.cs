// Stand-in for the file type framework's output of a bilingual document.
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IContentOutput
    {
        IDocumentProperties DocumentProperties { get; }
    }
}
