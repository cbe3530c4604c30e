// Stand-in for the studio platform's notification.
namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
    public interface INotification
    {
        string Title { get; }

        string Details { get; }
    }
}
