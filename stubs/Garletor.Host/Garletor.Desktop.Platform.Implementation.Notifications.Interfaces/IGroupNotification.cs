// Stand-in for the studio platform's group of notifications (one source, such as a project).
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Implementation.Notifications.Interfaces
{
    public interface IGroupNotification
    {
        string Key { get; }

        string Title { get; }

        IList<INotification> Notifications { get; }
    }
}
