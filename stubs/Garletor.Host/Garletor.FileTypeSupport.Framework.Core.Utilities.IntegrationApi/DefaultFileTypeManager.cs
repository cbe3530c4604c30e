// Stand-in for the file type support framework's default file type manager (a host service; no file type is loaded,
// so it is the manager of an empty file type configuration).
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi
{
    public static class DefaultFileTypeManager
    {
        public static IFileTypeManager CreateInstance(bool autoLoadFileTypes) => new FileTypeConfiguration();
    }
}
