// Stand-in for the file type support framework's single-file preview control: a control in the studio showing the preview file.
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface ISingleFilePreviewControl : IAbstractPreviewController, INavigablePreview, IPreviewUpdatedViaRefresh, IDisposable
    {
        Control Control { get; }

        TempFileManager PreviewFile { get; set; }

        void Refresh();
    }
}
