// Stand-in for the studio platform's notification service: notification groups by key (a project's Guid, or a general key).
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
    public interface INotificationsService
    {
        IList<IGroupNotification> GetGroupNotifications(string key);

        event EventHandler NotificationsChanged;
    }
}
