/*
 * Declares a disposable report content view model that holds the selected report and its HTML URI
 * as a string, and can print.
 */
using System;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Interfaces.Reports
{
    public interface IReportContentViewModel : IDisposable
    {
        IReport SelectedReport { get; set; }
        string ReportHtmlUri { get; }
        void Print();
    }
}
