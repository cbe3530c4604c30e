/*
 * Mirrors the notification groups of the first selected project into Notifications. It reloads on
 * every SelectedProjectChangedEvent and every NotificationsChanged from the service, looking up
 * groups under the project's Guid as a string. After a load with a project it publishes
 * HasNotificationsEvent. The expander's open state uses the same event pair as the folder
 * structure: NotificationsExpanderSelectedEvent sets it, and gaining focus publishes the button
 * event.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.ViewModel.Notifications
{
    /// <summary>
    /// Notifications expander of the selected project: the notification groups the notification service holds under
    /// the project's Guid. Each change is announced with HasNotificationsEvent, so the project's card can mark itself.
    /// </summary>
    public class NotificationsViewModel : ViewModelBase, INotificationsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly INotificationsService _notificationsService;
        private readonly IDisposable _selectedProjectChanged;
        private readonly IDisposable _expanderSelected;
        /// <summary>
        /// Null when no project is selected.
        /// </summary>
        private IProject _project;

        public NotificationsViewModel(IEventAggregator eventAggregator, INotificationsService notificationsService)
        {
            _eventAggregator = eventAggregator;
            _notificationsService = notificationsService;
            Notifications = new ObservableCollection<GroupNotificationItemModel>();
            GotFocusCommand = new DelegateCommand(OnGotFocus);
            _selectedProjectChanged = _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
            _expanderSelected = _eventAggregator.GetEvent<NotificationsExpanderSelectedEvent>().Subscribe(OnNotificationsExpanded);
            // The handler ignores which notifications changed and reloads the selected project's
            // groups every time.
            _notificationsService.NotificationsChanged += OnNotificationsChanged;
        }

        public ObservableCollection<GroupNotificationItemModel> Notifications { get; }

        /// <summary>
        /// Computed rather than stored, so each load has to raise its change itself.
        /// </summary>
        public bool HasNotifications => Notifications.Count > 0;

        public bool IsNotificationsExpanded
        {
            get => Get(() => IsNotificationsExpanded);
            set => Set(() => IsNotificationsExpanded, value);
        }

        public DelegateCommand GotFocusCommand { get; }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent e)
        {
            _project = e.SelectedProjects?.FirstOrDefault();
            LoadNotifications();
        }

        private void OnNotificationsChanged(object sender, EventArgs e) => LoadNotifications();

        private void LoadNotifications()
        {
            // Cleared first, so with no project the list is empty and HasNotifications is false.
            Notifications.Clear();
            if (_project == null)
            {
                RaisePropertyChanged(nameof(HasNotifications));
                // No event is published without a project, so cards keep their last mark.
                return;
            }
            // The key is the Guid's default string form, the same key ProjectCardViewModel uses
            // for its initial notification check.
            var groups = _notificationsService.GetGroupNotifications(_project.Guid.ToString());
            foreach (var group in groups)
            {
                Notifications.Add(new GroupNotificationItemModel
                {
                    GroupNotification = group,
                    Notifications = new ObservableCollection<NotificationItemModel>(group.Notifications.Select(n => new NotificationItemModel { Notification = n }))
                });
            }
            RaisePropertyChanged(nameof(HasNotifications));
            // Published after every load with a project, even when the project has no groups, so
            // its card can clear its mark. The event carries a new collection built from the
            // groups.
            _eventAggregator.Publish(new HasNotificationsEvent(_project.Guid, new ObservableCollection<IGroupNotification>(groups)));
        }

        private void OnNotificationsExpanded(NotificationsExpanderSelectedEvent e)
        {
            // Events for any other project's Guid leave the expander unchanged.
            if (_project != null && e.ProjectId.Equals(_project.Guid))
            {
                IsNotificationsExpanded = e.IsVisible;
            }
        }

        private void OnGotFocus()
        {
            if (_project != null)
            {
                // On focus, reports the expander's current state together with the project's Guid.
                _eventAggregator.Publish(new NotificationsExpanderButtonSelectedEvent(_project.Guid, IsNotificationsExpanded));
            }
        }

        /// <summary>
        /// Unhooks the service event and releases both aggregator subscriptions.
        /// </summary>
        public void Dispose()
        {
            _notificationsService.NotificationsChanged -= OnNotificationsChanged;
            _selectedProjectChanged.Dispose();
            _expanderSelected.Dispose();
        }
    }
}
