// Stand-in for the file type framework's bilingual document.
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IBilingualDocument
    {
        IContentOutput ContentOutput { get; }
    }
}
