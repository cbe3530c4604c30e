/*
 * Declares the reports view model with a selected report, print and delete commands, and a Dispose
 * method.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    public interface IReportsViewModel
    {
        IReport SelectedReport { get; set; }
        ICommand PrintReportCommand { get; }
        ICommand DeleteReportCommand { get; }

        void Dispose();
    }
}
