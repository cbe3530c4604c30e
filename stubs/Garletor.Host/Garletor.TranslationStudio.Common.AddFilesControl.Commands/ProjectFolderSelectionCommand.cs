// Stand-in for the studio's command that selects a folder of the tree.
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class ProjectFolderSelectionCommand : FileDataControllerCommand
    {
        public ProjectFolderSelectionCommand(IProjectFolderService folderService)
        {
        }

        public override void Execute(object parameter)
        {
            if (parameter is ProjectFolder folder)
            {
                folder.IsSelected = true;
            }
        }
    }
}
