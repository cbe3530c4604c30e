/*
 * Binds the add-files view model to its window's apply and cancel commands and records whether the
 * session's additions still need reverting.
 */
using System;
using System.Windows.Input;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class AddFilesWindowViewModel : IDisposable
    {
        public AddFilesWindowViewModel(IAddFilesViewModel addFilesViewModel, ICommand applyChangesCommand, ICommand cancelCommand)
        {
            FilesViewModel = addFilesViewModel;
            ApplyChangesCommand = applyChangesCommand;
            CancelCommand = cancelCommand;
            // Starts true, so a window closed without saving leaves the additions marked for
            // reverting.
            ChangesNeedReverting = true;
        }

        public bool ChangesNeedReverting { get; set; }

        public IAddFilesViewModel FilesViewModel { get; }

        public ICommand ApplyChangesCommand { get; }

        public ICommand CancelCommand { get; }

        public void CancelAddFiles()
        {
            FilesViewModel.CancelChanges();
        }

        public void Dispose()
        {
            FilesViewModel.Dispose();
        }

        public void SaveChanges()
        {
            FilesViewModel.SaveChanges();
            // Cleared only after SaveChanges returns; if it throws, the flag stays true.
            ChangesNeedReverting = false;
        }
    }
}
