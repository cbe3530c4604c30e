// Stand-in for the studio's command that adds the files of a folder picked in a folder dialog.
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Interfaces;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class AddFolderCommand : FileDataControllerCommand
    {
        private readonly IFileDataController _controller;
        private readonly IStudioWindow _studioWindow;

        public AddFolderCommand(IFileDataController controller, IStudioWindow studioWindow, IMessageService messageService)
        {
            _controller = controller;
            _studioWindow = studioWindow;
        }

        public override void Execute(object parameter)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(_studioWindow.DefaultOwnerWindow) == DialogResult.OK)
                {
                    ((IFileManager)_controller).AddFiles(Directory.GetFiles(dialog.SelectedPath, "*", SearchOption.AllDirectories).ToList());
                }
            }
        }
    }
}
