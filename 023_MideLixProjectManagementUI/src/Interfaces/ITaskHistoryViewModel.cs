/*
 * Declares the disposable task history view model: a settable collection of task list items, the
 * current item, expanded and visible flags, a history type string, a support flag and a focus
 * command.
 */
using System;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.WPFTools.Collections;
using MideLix.ProjectManagement.UI.Interfaces.Model;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface ITaskHistoryViewModel : IDisposable
    {
        bool IsSupportedProject { get; }
        bool IsTaskHistoryExpanded { get; set; }
        bool IsTaskHistoryVisible { get; set; }
        string TaskHistoryType { get; }
        object CurrentItem { get; set; }
        ObservableCollection<ITaskListItemModel> TaskHistory { get; set; }
        DelegateCommand GotFocusCommand { get; }
    }
}
