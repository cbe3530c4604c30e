// Stand-in for the studio's file dialog opener.
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public interface IFileDialogOpener
    {
        string[] ShowOpenFileDialog(IWin32Window owner);
    }
}
