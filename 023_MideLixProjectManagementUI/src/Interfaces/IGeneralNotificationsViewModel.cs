/*
 * Declares the state of a general notifications area: a queue of grouped notifications, the first
 * notification, a count held as a string, flags for whether any or several exist, a show-all flag
 * and an expand command.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.WPFTools.Collections;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IGeneralNotificationsViewModel
    {
        ObservableImmutableList<GroupNotificationItemModel> NotificationQueue { get; set; }
        bool HasGeneralNotifications { get; set; }
        bool HasMultipleNotifications { get; set; }
        ICommand ExpandNotifications { get; }
        bool ShowAllNotifications { get; set; }
        string NotificationsCount { get; set; }
        INotification FirstNotification { get; set; }
    }
}
