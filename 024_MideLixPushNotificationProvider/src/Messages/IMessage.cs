using System;
using System.Threading.Tasks;

namespace MideLix.PushNotificationProvider.Messages;

/// <summary>
/// A kind of push notification message: the hub method it arrives under, the project it is for,
/// whether that project can process it now, and its processing.
/// </summary>
public interface IMessage
{
    string Key { get; }

    Guid GetTargetId(string payload);

    bool CanProcessFor(Guid targetId);

    Task ProcessAsync(string payload);
}
