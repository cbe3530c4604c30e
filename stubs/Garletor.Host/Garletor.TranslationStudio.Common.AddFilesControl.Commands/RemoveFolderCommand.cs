// Stand-in for the studio's command that removes a folder of the tree.
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class RemoveFolderCommand : FileDataControllerCommand
    {
        public RemoveFolderCommand(IProjectFolderService folderService)
        {
        }

        public override bool CanExecute(object parameter) => parameter is ProjectFolder folder && !folder.IsRoot;

        public override void Execute(object parameter)
        {
            if (parameter is ProjectDirectory folder)
            {
                folder.Parent?.Items.Remove(folder);
            }
        }
    }
}
