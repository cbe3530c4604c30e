// Stand-in for the studio platform's folder dialog: the WinForms folder browser.
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.UI;

namespace Garletor.Platform.UI.Dialogs
{
    public class FolderSelectDialog : IDisposable
    {
        private readonly FolderBrowserDialog _dialog = new FolderBrowserDialog();

        public string InitialDirectory { get; set; }

        public string Title { get; set; }

        public string FileName { get; private set; }

        public bool ShowDialog(IntPtr owner)
        {
            _dialog.SelectedPath = InitialDirectory;
            _dialog.Description = Title;
            if (_dialog.ShowDialog(new DisposableWin32Window(owner)) != DialogResult.OK)
            {
                return false;
            }
            FileName = _dialog.SelectedPath;
            return true;
        }

        public void Dispose() => _dialog.Dispose();
    }
}
