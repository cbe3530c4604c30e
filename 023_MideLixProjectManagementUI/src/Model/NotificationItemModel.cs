/*
 * Pairs a notification with an expanded flag for display; both properties are stored through the
 * base class's Get and Set, and the toggle command flips the flag.
 */
using System.Windows.Input;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace MideLix.ProjectManagement.UI.Model;

public class NotificationItemModel : ViewModelBase
{
    public NotificationItemModel()
    {
        // Each run inverts the current value, so false becomes true and a second run restores
        // false.
        ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);
    }
    public INotification Notification
    {
        get => Get(() => Notification);
        set => Set(() => Notification, value);
    }

    public bool IsExpanded
    {
        get => Get(() => IsExpanded);
        set => Set(() => IsExpanded, value);
    }

    public ICommand ToggleExpandCommand { get; }
}
