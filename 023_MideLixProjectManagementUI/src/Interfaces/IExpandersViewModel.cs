/*
 * Declares the disposable view model behind the project detail expanders: analysis statistics,
 * confirmation statistics, general details, task history and notifications. It holds five settable
 * child view models and five DelegateCommands whose names start with Show. Three expander-selected
 * flags are settable. The two button-selected flags, IsSupportedProject and ShowExpanderItem, are
 * read-only.
 */
using System;
using Garletor.Desktop.Platform.MVVM;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IExpandersViewModel : IDisposable
    {
        IAnalysisStatisticsViewModel AnalysisStatisticsViewModel { get; set; }
        IConfirmationStatisticsViewModel ConfirmationStatisticsViewModel { get; set; }
        IGeneralDetailsExpanderViewModel GeneralDetailsExpanderViewModel { get; set; }
        bool IsAnalysisStatisticsExpanderSelected { get; set; }
        bool IsConfirmationStatisticsExpanderSelected { get; set; }
        bool IsGeneralDetailsExpanderSelected { get; set; }
        bool IsSupportedProject { get;  }
        bool IsAnalysisStatisticsExpanderButtonSelected { get; }
        bool IsConfirmationStatisticsExpanderButtonSelected { get; }
        DelegateCommand ShowAnalysisStatisticsCommand { get; }
        DelegateCommand ShowConfirmationStatisticsCommand { get; }
        bool ShowExpanderItem { get;  }
        DelegateCommand ShowProjectInfoCommand { get; }
        IGeneralTaskHistoryViewModel GeneralTaskHistoryViewModel { get; set; }
        DelegateCommand ShowTaskHistoryCommand { get; }
        INotificationsViewModel NotificationViewModel { get; set; }
        DelegateCommand ShowNotificationsCommand { get; }
    }
}
