/*
 * Declares a disposable view model for report buttons: the selected report, an enabled flag and a
 * save command.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    public interface IReportButtonsViewModel : IDisposable
    {
        IReport SelectedReport { get; set; }
        bool IsButtonsEnabled { get; }
        ICommand SaveReportCommand { get; }
    }
}
