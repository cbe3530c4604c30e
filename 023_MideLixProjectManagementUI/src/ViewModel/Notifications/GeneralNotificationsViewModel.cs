/*
 * Mirrors the notification service's groups under the "General" key into bindable state.
 * LoadNotifications runs once in the constructor and again whenever the service raises
 * NotificationsChanged. Each run replaces the whole queue and recomputes the total count, the
 * first notification and the two flags. ExpandNotifications toggles ShowAllNotifications, and
 * Dispose unhooks the change handler.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.WPFTools.Collections;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.ViewModel.Notifications
{
    /// <summary>
    /// The banner of the studio's general notifications (those not tied to a project): the first one, and the whole
    /// queue when expanded.
    /// </summary>
    public class GeneralNotificationsViewModel : ViewModelBase, IGeneralNotificationsViewModel, IDisposable
    {
        /// <summary>
        /// The key the studio's general notifications are kept under.
        /// </summary>
        public const string GeneralNotificationsKey = "General";

        /// <summary>
        /// Its NotificationsChanged event keeps a reference to this instance until Dispose unhooks
        /// the handler.
        /// </summary>
        private readonly INotificationsService _notificationsService;

        public GeneralNotificationsViewModel(INotificationsService notificationsService)
        {
            _notificationsService = notificationsService;
            // Each execution flips ShowAllNotifications between true and false.
            ExpandNotifications = new DelegateCommand(() => ShowAllNotifications = !ShowAllNotifications);
            _notificationsService.NotificationsChanged += OnNotificationsChanged;
            LoadNotifications();
        }

        public ObservableImmutableList<GroupNotificationItemModel> NotificationQueue
        {
            get => Get(() => NotificationQueue);
            set => Set(() => NotificationQueue, value);
        }

        public bool HasGeneralNotifications
        {
            get => Get(() => HasGeneralNotifications);
            set => Set(() => HasGeneralNotifications, value);
        }

        public bool HasMultipleNotifications
        {
            get => Get(() => HasMultipleNotifications);
            set => Set(() => HasMultipleNotifications, value);
        }

        public ICommand ExpandNotifications { get; }

        public bool ShowAllNotifications
        {
            get => Get(() => ShowAllNotifications);
            set => Set(() => ShowAllNotifications, value);
        }

        public string NotificationsCount
        {
            get => Get(() => NotificationsCount);
            set => Set(() => NotificationsCount, value);
        }

        public INotification FirstNotification
        {
            get => Get(() => FirstNotification);
            set => Set(() => FirstNotification, value);
        }

        private void OnNotificationsChanged(object sender, EventArgs e) => LoadNotifications();

        private void LoadNotifications()
        {
            var groups = _notificationsService.GetGroupNotifications(GeneralNotificationsKey);
            // A new list replaces the old one instead of being edited in place, so bindings see
            // one change for the whole queue.
            NotificationQueue = new ObservableImmutableList<GroupNotificationItemModel>(groups.Select(g => new GroupNotificationItemModel
            {
                GroupNotification = g,
                Notifications = new System.Collections.ObjectModel.ObservableCollection<NotificationItemModel>(
                    g.Notifications.Select(n => new NotificationItemModel { Notification = n }))
            }));
            // Counts notifications, not groups. Two groups holding 3 and 1 notifications give a
            // count of 4, HasMultipleNotifications true, and the first notification of the first
            // group as FirstNotification.
            var count = groups.Sum(g => g.Notifications.Count);
            // Null when there are no notifications.
            FirstNotification = groups.SelectMany(g => g.Notifications).FirstOrDefault();
            HasGeneralNotifications = count > 0;
            HasMultipleNotifications = count > 1;
            // The resource format is filled with the total, including when it is 0.
            NotificationsCount = string.Format(StringResources.GeneralNotifications_Count, count);
        }

        public void Dispose()
        {
            _notificationsService.NotificationsChanged -= OnNotificationsChanged;
        }
    }
}
