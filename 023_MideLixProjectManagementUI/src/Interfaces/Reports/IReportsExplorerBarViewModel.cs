/*
 * Declares a disposable reports explorer bar. It holds all reports, the selected report with a
 * change event, and grouping flags by language or report type, and it can reload its combo boxes
 * after a deletion.
 */
using System;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    public interface IReportsExplorerBarViewModel : IDisposable
    {
        bool IsGroupByLanguages { get; set; }
        bool IsGroupByReportTypes { get; set; }
        IReport SelectedReport { get; set; }
        ObservableCollection<IReport> AllReports { get; set; }
        void LoadComboBoxesAfterDelete();
        event EventHandler SelectedReportChanged;
    }
}
