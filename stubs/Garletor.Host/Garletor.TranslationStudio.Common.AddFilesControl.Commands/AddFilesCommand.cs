// Stand-in for the studio's command that adds files picked in a file dialog.
using System.Linq;
using Garletor.Platform.UI.Dialogs;
using Garletor.Platform.UI.Interfaces;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class AddFilesCommand : FileDataControllerCommand
    {
        private readonly IFileDataController _controller;
        private readonly IDisposableWin32Window _owner;
        private readonly IFileDialogOpener _fileDialogOpener;

        public AddFilesCommand(IFileDataController controller, IDisposableWin32Window owner, IFileDialogOpener fileDialogOpener)
        {
            _controller = controller;
            _owner = owner;
            _fileDialogOpener = fileDialogOpener;
        }

        public override void Execute(object parameter)
        {
            var paths = _fileDialogOpener.ShowOpenFileDialog(_owner);
            if (paths.Length > 0)
            {
                ((IFileManager)_controller).AddFiles(paths.ToList());
            }
        }
    }
}
