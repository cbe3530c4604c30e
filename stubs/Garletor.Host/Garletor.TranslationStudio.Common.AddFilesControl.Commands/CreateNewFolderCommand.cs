// Stand-in for the studio's command that creates a folder in the selected one.
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class CreateNewFolderCommand : FileDataControllerCommand
    {
        private readonly IFileDataController _controller;

        public CreateNewFolderCommand(IFileDataController controller)
        {
            _controller = controller;
        }

        public override bool CanExecute(object parameter) => _controller.SelectedFolder != null;

        public override void Execute(object parameter) => _controller.CreateFolder(_controller.SelectedFolder, parameter as string ?? "New Folder");
    }
}
