/*
 * Cancels the add-files view model's pending work, disposes it and closes the dialog with a false
 * result; other parameter types do nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class CancelAddFilesCommand : ICommand
    {
        private readonly Window _window;

        public CancelAddFilesCommand(Window window)
        {
            _window = window;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            if (!(parameter is AddFilesWindowViewModel viewModel))
            {
                return;
            }

            viewModel.CancelAddFiles();
            viewModel.Dispose();

            // False tells the ShowDialog caller that the dialog was cancelled.
            _window.DialogResult = false;
        }
    }
}
