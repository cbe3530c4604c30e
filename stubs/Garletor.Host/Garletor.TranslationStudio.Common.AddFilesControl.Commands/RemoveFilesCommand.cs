// Stand-in for the studio's command that removes the selected files.
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class RemoveFilesCommand : FileDataControllerCommand
    {
        private readonly IFileDataController _controller;

        public RemoveFilesCommand(IFileDataController controller)
        {
            _controller = controller;
        }

        public override bool CanExecute(object parameter) => _controller.SelectedProjectFiles.Count > 0;

        public override void Execute(object parameter) => _controller.RemoveProjectFiles(_controller.SelectedProjectFiles, false);
    }
}
