// Stand-in for the studio platform's notification service: the groups that senders publish, kept by key.
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;

namespace Garletor.Desktop.Platform.Implementation.Notifications
{
    public class NotificationsService : INotificationsService
    {
        private readonly Dictionary<string, List<IGroupNotification>> _groups = new Dictionary<string, List<IGroupNotification>>();

        public event EventHandler NotificationsChanged;

        public IList<IGroupNotification> GetGroupNotifications(string key) =>
            _groups.TryGetValue(key, out var groups) ? new List<IGroupNotification>(groups) : new List<IGroupNotification>();

        public void Publish(IGroupNotification group)
        {
            if (!_groups.TryGetValue(group.Key, out var groups))
            {
                _groups[group.Key] = groups = new List<IGroupNotification>();
            }
            groups.Add(group);
            NotificationsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
