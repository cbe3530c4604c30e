// Stand-in for the studio's file dialog opener over the WinForms open file dialog.
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Interfaces
{
    public class FileDialogOpener : IFileDialogOpener
    {
        public string[] ShowOpenFileDialog(IWin32Window owner)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true })
            {
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileNames : new string[0];
            }
        }
    }
}
