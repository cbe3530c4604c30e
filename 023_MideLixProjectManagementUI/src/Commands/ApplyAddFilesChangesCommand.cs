/*
 * Saves the add-files view model's changes, disposes it, then closes the owning dialog with a true
 * result; any other parameter type leaves the window open.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class ApplyAddFilesChangesCommand : ICommand
    {
        private readonly Window _window;

        public ApplyAddFilesChangesCommand(Window window)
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

            viewModel.SaveChanges();
            viewModel.Dispose();

            // Setting DialogResult on a window shown with ShowDialog closes it.
            _window.DialogResult = true;
        }
    }
}
