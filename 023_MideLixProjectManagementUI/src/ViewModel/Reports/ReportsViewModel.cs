/*
 * Coordinates the reports screen by keeping one selected report in sync across three child view
 * models and running print and delete commands on it. When the explorer bar raises
 * SelectedReportChanged, its current report is copied into SelectedReport, and the setter pushes
 * it on to the content and buttons view models. Print is handed to the content view model. Delete
 * asks for confirmation, removes the report from the explorer bar's list, deletes it, shows its
 * name, then has the explorer bar reload its combo boxes.
 */
using System;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
    public class ReportsViewModel : ViewModelBase, IReportsViewModel, IDisposable
    {
        readonly IMessageService _messageService;

        #region Constructor
        public ReportsViewModel(
            IReportButtonsViewModel reportButtonsViewModel, 
            IReportsExplorerBarViewModel reportsExplorerBarViewModel, 
            IReportContentViewModel reportContentViewModel, 
            IMessageService messageService)
        {
            ReportsExplorerBarViewModel = reportsExplorerBarViewModel;
            // Subscribing here is what makes a selection in the explorer bar reach this view model
            // and, through SelectedReport, the other two.
            ReportsExplorerBarViewModel.SelectedReportChanged += SelectedReport_PropertyChanged;

            ReportButtonsViewModel = reportButtonsViewModel;
            ReportContentViewModel = reportContentViewModel;

            PrintReportCommand = new DelegateCommand(PrintReportCommand_Execute, PrintReportCommand_CanExecute);
            DeleteReportCommand = new DelegateCommand(DeleteReportCommand_Execute, DeleteReportCommand_CanExecute);

            _messageService = messageService;
        }

        #endregion

        #region Properties
        public IReportButtonsViewModel ReportButtonsViewModel { get; }

        public IReportContentViewModel ReportContentViewModel { get; }

        public IReportsExplorerBarViewModel ReportsExplorerBarViewModel { get; set; }

        public IReport SelectedReport
        {
            get => Get(() => SelectedReport);
            set
            {
                // Set returns true only when the value actually changed, so assigning the same
                // report again does not push it to the children a second time.
                if (Set(() => SelectedReport, value))
                {
                    ReportContentViewModel.SelectedReport = value;
                    ReportButtonsViewModel.SelectedReport = value;
                }
            }
        }

        #endregion

        #region Commands

        public ICommand PrintReportCommand { get; }
        public ICommand DeleteReportCommand { get; }

        #endregion

        #region Events

        void SelectedReport_PropertyChanged(object sender, EventArgs e)
        {
            // The sender and event args are ignored; the explorer bar's current selection is read
            // directly.
            SelectedReport = ReportsExplorerBarViewModel.SelectedReport;
        }

        #endregion

        #region Methods

        private void PrintReportCommand_Execute()
        {
            ReportContentViewModel.Print();
        }

        private bool PrintReportCommand_CanExecute()
        {
            // Returning a constant true means the print command is never disabled.
            return true;
        }

        private void DeleteReportCommand_Execute()
        {
            // Only a Buttons.Yes answer continues; any other answer leaves the list and the report
            // untouched.
            if (_messageService.AskYesNoQuestion(StringResources.ReportsViewModel_DeleteReport_Question,
                    StringResources.ReportsViewModel_DeleteReport) == Buttons.Yes)
            {
                try
                {
                    // The report leaves the shared list before Delete is called, and its Name is
                    // read afterwards for the message.
                    ReportsExplorerBarViewModel.AllReports.Remove(SelectedReport);
                    SelectedReport.Delete();
                    _messageService.ShowInformation(SelectedReport.Name + StringResources.ReportsViewModel_Removed);
                    ReportsExplorerBarViewModel.LoadComboBoxesAfterDelete();
                }
                catch (Exception)
                {
                    // Any exception from these steps reaches the caller unchanged, and the steps
                    // after the failing one do not run.
                    throw;
                }
            }
        }

        private bool DeleteReportCommand_CanExecute()
        {
            return true;
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
