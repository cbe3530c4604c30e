/*
 * Declares the WPF commands behind an add-files view. They cover adding folders and files,
 * creating and removing folders, removing files, changing file usage, folder selection and window
 * loading, plus apply and cancel.
 */
using Garletor.Platform.UI.Dialogs;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using System.Windows.Input;
using MideLix.ProjectManagement.UI.View;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand
{
    public interface IAddFilesViewModelCommands
    {
        ICommand AddExistingFolderCommand { get;}
        ICommand AddExistingFilesCommand { get; }
        ICommand CreateNewFolderCommand { get; }
        ICommand ChangeFileUsageCommand { get; }
        ICommand ProjectFolderSelectionCommand { get; }
        ICommand RemoveFilesCommand { get; }
        ICommand RemoveFolderCommand { get; }
        ICommand WindowLoadedCommand { get; }

        ICommand ApplyAddFilesCommand { get; }
        ICommand CancelAddFilesCommand { get; }


        /// <summary>
        /// Takes the owner window, the add-files window, and the same file data controller and
        /// folder service types that IAddFilesCommandService returns, so that pair can be obtained
        /// first and passed here.
        /// </summary>
        void BuildCommands(IDisposableWin32Window owner, AddFilesWindow window, IFileDataController projectFileDataController, IProjectFolderService projectFolderService);
    }
}
