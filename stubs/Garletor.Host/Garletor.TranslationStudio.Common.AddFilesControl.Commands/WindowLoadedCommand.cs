// Stand-in for the studio's command run when the add files window has loaded.
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class WindowLoadedCommand : FileDataControllerCommand
    {
        private readonly IFileDataController _controller;

        public WindowLoadedCommand(IFileDataController controller)
        {
            _controller = controller;
        }

        public override void Execute(object parameter) => _controller.OnLoaded();
    }
}
