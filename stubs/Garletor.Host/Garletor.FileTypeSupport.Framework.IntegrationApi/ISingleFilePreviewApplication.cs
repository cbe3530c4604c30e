// Stand-in for the file type support framework's external preview: starts an application outside the studio on the preview file.
using System.Diagnostics;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface ISingleFilePreviewApplication : IAbstractPreviewController
    {
        TempFileManager PreviewFile { get; set; }

        /// <summary>Starts the application on the preview file; null when the system handed the file to a running one.</summary>
        Process Launch();
    }
}
