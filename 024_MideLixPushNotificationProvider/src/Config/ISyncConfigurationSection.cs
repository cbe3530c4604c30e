using Microsoft.Extensions.Logging;

namespace MideLix.PushNotificationProvider.Config;

/// <summary>
/// The push notification settings: the hub's name under the notification service's URL, and the
/// level of the SignalR client's own logging.
/// </summary>
public interface ISyncConfigurationSection
{
    string HubName { get; }

    LogLevel LogLevel { get; }
}
