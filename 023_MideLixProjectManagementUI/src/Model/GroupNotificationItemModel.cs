/*
 * Pairs a group notification with the collection of notification item models shown under it, both
 * exposed through the base class Get and Set accessors.
 */
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;

namespace MideLix.ProjectManagement.UI.Model
{
    public class GroupNotificationItemModel : ViewModelBase
    {
        public IGroupNotification GroupNotification { get => Get(() => GroupNotification); set => Set(() => GroupNotification, value); }
        public ObservableCollection<NotificationItemModel> Notifications { get => Get(() => Notifications); set => Set(() => Notifications, value); }
    }
}
