// Stand-in for the file type support framework's source-and-target preview controller: takes the source and target preview files and shows them.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface ISourceAndTargetFilePreviewController : IAbstractPreviewController
    {
        TempFileManager SourcePreviewFile { get; set; }

        TempFileManager TargetPreviewFile { get; set; }

        void Refresh();
    }
}
