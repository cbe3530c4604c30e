// Stand-in for the file type support framework's source-and-target preview control: the control in the studio showing both files.
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface ISourceAndTargetFilePreviewControl : IAbstractPreviewController
    {
        Control Control { get; }
    }
}
