/*
 * Declares a disposable notifications view model that reports whether it has notifications.
 */
using System;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface INotificationsViewModel : IDisposable
    {
        bool HasNotifications { get; }
    }
}
