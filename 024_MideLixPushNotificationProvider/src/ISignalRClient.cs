using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MideLix.PushNotificationProvider.Config;
using MideLix.PushNotificationProvider.Messages;

namespace MideLix.PushNotificationProvider;

/// <summary>
/// The push notification client: a connection to the notification hub, the project subscriptions and
/// the registered messages, held per project until the project can process them.
/// </summary>
public interface ISignalRClient
{
    bool IsConnected { get; }

    void SetupHubConnection(ISyncConfigurationSection config, string accountId, string accessToken, string urlPushNotifications);

    Task TryConnectToHubAsync();

    void Register(IMessage message);

    Task<string?> SubscribeToProjectChangesAsync(IEnumerable<string> projectIds);

    void ProcessMessage(Guid projectId);

    void Unregister(IEnumerable<Guid> projectIds);

    Task UpdateAccessTokenAsync(string newAccessToken);

    Task DisconnectAsync();
}
