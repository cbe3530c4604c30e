/*
 * Connects to a SignalR hub for push notifications and sorts each incoming message into a mailbox
 * per target id. SetupHubConnection must run first, because Register, TryConnectToHubAsync,
 * SubscribeToProjectChangesAsync and UpdateAccessTokenAsync all use _connection with the
 * null-forgiving operator and would throw on null. Handlers added by Register create mailboxes on
 * demand, mark them ready and enqueue envelopes. ProcessMessage and Unregister later mark or
 * complete those same mailboxes. The subscription list feeds the hub call and is sent again in
 * full after each automatic reconnect.
 */
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MideLix.PushNotificationProvider.Config;
using MideLix.PushNotificationProvider.Messages;
using System.Collections.Concurrent;
using System.Net;
using System.Net.WebSockets;
using Microsoft.AspNetCore.Http.Connections;
using Newtonsoft.Json;

namespace MideLix.PushNotificationProvider;

[ExcludeFromCodeCoverage]
public class SignalRClient : ISignalRClient, IDisposable
{
    private readonly ILogger<SignalRClient> _logger;
    private readonly ILoggerFactory _loggerFactory;
    private readonly ILoggerProvider _loggerProvider;

    private HubConnection? _connection;
    /// <summary>
    /// Stores the token that the AccessTokenProvider lambda returns, both when it is first set in
    /// SetupHubConnection and after UpdateAccessTokenAsync replaces it.
    /// </summary>
    private string? _accessToken;
    /// <summary>
    /// Keyed by the id that IMessage.GetTargetId takes from the payload. Entries are created in the
    /// Register handler and removed only in Unregister.
    /// </summary>
    private readonly ConcurrentDictionary<Guid, ObjectMailbox> _mailboxes = new();

    private readonly ITelemetryService _telemetryService;
    /// <summary>
    /// Holds the project id strings already sent to the hub. It is used to skip repeats in
    /// SubscribeToProjectChangesAsync and is sent again on reconnect. It is a plain List with no
    /// locking.
    /// </summary>
    private readonly List<string> _subscriptions;

    public SignalRClient(ILogger<SignalRClient> logger, ILoggerFactory loggerFactory, ILoggerProvider loggerProvider, ITelemetryService telemetryService)
    {
        _logger = logger;
        _loggerFactory = loggerFactory;
        _loggerProvider = loggerProvider;

        try
        {
            _logger.LogInformation("Initializing client");
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, exception.Message);
        }

        _telemetryService = telemetryService;
        _subscriptions = [];
    }

    /// <summary>
    /// False when no connection has been built yet, and in every state other than Connected, such
    /// as Reconnecting.
    /// </summary>
    public bool IsConnected => _connection is { State: HubConnectionState.Connected };

    public void Register(IMessage message)
    {
        // Only the second hub argument, the payload, is used to route and record the message.
        _connection!.On<string, string>(message.Key, (user, payload) =>
        {
            Guid targetId = message.GetTargetId(payload);

            // On the first message for a target, GetOrAdd makes a new mailbox, so messages are
            // held even before ProcessMessage has been called for that id.
            var mailbox = _mailboxes.GetOrAdd(targetId, _ => new(_loggerFactory.CreateLogger<ObjectMailbox>()));

            // The mailbox is marked ready before the envelope is enqueued, and only when the
            // message allows it. Otherwise this handler leaves readiness to ProcessMessage.
            if (message.CanProcessFor(targetId))
            {
                _logger.LogInformation($"The message {message.Key} can be processed for project {targetId}, marking mailbox ready");
                mailbox.MarkReady();
            }

            _logger.LogInformation($"Enqueuing message {message.Key} for project {targetId}");
            mailbox.Enqueue(new MessageEnvelope(message, payload));

            // By this point the envelope is already enqueued, so a telemetry failure is only
            // logged and does not undo the delivery.
            try
            {
                var trackingEvent = new TrackingEvent("Received push notification message");
                trackingEvent.Properties.Add("MessageType", message.Key);

                try
                {
                    // If the payload cannot be parsed, only the TopicId and TopicType properties
                    // are lost. The event is still tracked below.
                    var payloadObject = JsonConvert.DeserializeObject<ProjectRelatedMessage>(payload);
                    
                    if (payloadObject is not null && !string.IsNullOrEmpty(payloadObject.ProjectId))
                    {
                        trackingEvent.Properties.Add("TopicId", payloadObject.ProjectId);
                        trackingEvent.Properties.Add("TopicType", "project");
                    }
                }
                catch (Exception exception)
                {
                    _logger.LogWarning(exception, exception.Message);
                }

                _telemetryService.TrackEvent(trackingEvent);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, exception.Message);
            }
        });
    }

    public async Task<string?> SubscribeToProjectChangesAsync(IEnumerable<string> projectIds)
    {
        // Ids are checked only against the list as it stood before this call. For example, with
        // ["a"] already subscribed, passing ["a","b","b"] gives ["b","b"], and both copies are
        // added.
        var newSubscriptions = projectIds
            .Where(p => !_subscriptions.Contains(p))
            .ToList();

        if (newSubscriptions is not null && newSubscriptions.Any())
        {
            _subscriptions.AddRange(newSubscriptions);
            _logger.LogInformation($"Subscribing {newSubscriptions.Count()} projects to project changes. Total subscriptions {_subscriptions.Count}");
        }

        // The hub is called even when nothing is new, and then receives an empty list. The hub's
        // string reply is returned unchanged.
        var result = await _connection!.InvokeAsync<string?>("SubscribeToProjectChanges", newSubscriptions);

        return result;
    }

    public void ProcessMessage(Guid projectId)
    {
        _logger.LogInformation("Processing messages for project id: " + projectId);
        // No mailbox is created here. An id with no message received yet only produces a warning.
        if (_mailboxes.TryGetValue(projectId, out var mailbox))
        {
            mailbox.MarkReady();
        }
        else
        {
            _logger.LogWarning($"Trying to mark mailbox ready for project {projectId} but no mailbox found");
        }
    }

    public void Unregister(IEnumerable<Guid> projectIds)
    {
        foreach (var projectId in projectIds)
        {
            // Subscriptions are stored as strings, so the Guid is turned into one with ToId.
            // Removal succeeds only if that form matches the string passed in earlier.
            var removed = _subscriptions.Remove(projectId.ToId());
            _logger.LogInformation($"Unsubscribing from project changes {projectId}. Subscription removed: {removed}; Total subscriptions {_subscriptions.Count}");

            // After removal, a later message for the same id makes a fresh mailbox through
            // GetOrAdd in the Register handler.
            if (_mailboxes.TryRemove(projectId, out var mailbox))
            {
                mailbox.Complete();
            }
            else
            {
                _logger.LogInformation($"Trying to remove mailbox for object {projectId} but no mailbox found");
            }
        }
    }

    public async Task TryConnectToHubAsync()
    {
        await TryStartConnectionAsync();
    }

    public async Task UpdateAccessTokenAsync(string newAccessToken)
    {
        _logger.LogInformation("Updating access token");
        // The server is told about the new token, and the AccessTokenProvider set in
        // SetupHubConnection returns it when the connection is started again.
        _accessToken = newAccessToken;
        await _connection!.SendAsync("UpdateAccessToken", newAccessToken);
    }

    public async Task DisconnectAsync()
    {
        // StopAsync runs only in the Connected state. A connection that is connecting or
        // reconnecting is left as it is.
        if (_connection is not null && _connection.State == HubConnectionState.Connected)
        {
            _logger.LogInformation("Breaking connection with hub");
            await _connection.StopAsync();
        }
    }

    public void SetupHubConnection(ISyncConfigurationSection config, string accountId, string accessToken, string urlPushNotifications)
    {
        try
        {
            // Generate a unique trace ID for this connection
            var traceId = Guid.NewGuid();

            _logger.LogInformation("Configuring websocket connection");
            _logger.LogInformation("TraceId for signalR connection: " + traceId);
            // Set before the connection is built, so the first StartAsync sends this token.
            _accessToken = accessToken;

            var url = new Uri(new Uri(urlPushNotifications), config.HubName);
            _connection = new HubConnectionBuilder()
                .WithUrl(url.ToString(), options =>
                {
                    // Add custom headers
                    options.Headers.Add("TR_ID", traceId.ToString());
                    // The trace id and account id are fixed for this connection object. A later
                    // SetupHubConnection call creates a new trace id.
                    options.Headers.Add("AccountId", accountId);
                    
                    // Configure authentication
                    options.AccessTokenProvider = () => Task.FromResult(_accessToken);
                    
                    // Configure connection options
                    // With skipNegotiation true, must use WebSockets transport only
                    options.Transports = HttpTransportType.WebSockets;
                    options.SkipNegotiation = true;
                    // The transport lines set WebSockets only, skipping negotiation, and allow the
                    // hub up to 100 seconds to close.
                    options.CloseTimeout = TimeSpan.FromSeconds(100);
                })
                .WithAutomaticReconnect(new[]
                {
                    TimeSpan.Zero, // Initial attempt immediately
                    TimeSpan.FromSeconds(2), // Second attempt after 2 seconds
                    TimeSpan.FromSeconds(10),
                    TimeSpan.FromSeconds(30),
                    TimeSpan.FromSeconds(60)
                })
                .ConfigureLogging(logging =>
                {
                    // The hub client's own logs go to the injected provider, filtered at the
                    // configured level.
                    logging.AddProvider(_loggerProvider);
                    logging.SetMinimumLevel(config.LogLevel);
                })
                .Build();

            // With the retry delays above, the client makes five attempts at 0, 2, 10, 30 and 60
            // seconds. Success raises Reconnected, which sends the subscriptions again. If all
            // five fail, Closed is raised.
            _connection.Reconnected += Connection_ReconnectedAsync;
            _connection.Closed += Connection_ClosedAsync;

            _logger.LogInformation($"Connection built has state {_connection.State}");
        }
        catch (Exception exception)
        {
            // An exception before Build leaves _connection as it was before the call, which may be
            // null.
            _logger.LogError(exception, "Error while configuring connection to push notification service");
        }
    }

    private Task Connection_ClosedAsync(Exception? exception)
    {
        if (exception == null)
        {
            _logger.LogInformation("Connection closed without error.");
        }
        else
        {
            _logger.LogWarning($"Connection closed due to an error: {exception}");
        }

        // Return a completed task since we're not doing any async operations
        return Task.CompletedTask;
    }

    private async Task Connection_ReconnectedAsync(string? arg)
    {
        try
        {
            _logger.LogInformation($"Subscribing to project changes after reconnect; Project count subscribed: {_subscriptions.Count()}; Connect state {_connection!.State}");

            // Sends the entire subscription list, not just recent additions. The hub's reply is
            // not used.
            var result = await _connection!.InvokeAsync<string?>("SubscribeToProjectChanges", _subscriptions);
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error while subscribing projects");
        }
    }

    private async Task TryStartConnectionAsync()
    {
        try
        {
            _logger.LogInformation("Connecting to push notification service");
            // StartAsync failures are caught here, so the task completes even when not connected.
            // Callers can check IsConnected afterwards.
            await _connection!.StartAsync();
        }
        catch (Exception exception)
        {
            _logger.LogError(exception, "Error while connecting to push notification service");

            // Try to extract server error response
            await ExtractServerErrorResponse(exception);
        }
    }

    private async Task ExtractServerErrorResponse(Exception exception)
    {
        try
        {
            // Extra detail is logged only for a WebSocketException wrapping a WebException. Other
            // failures get just the log entry above.
            if (exception is WebSocketException wsException)
            {
                if (wsException.InnerException is WebException webException)
                {
                    await LogWebExceptionResponse(webException);
                }
            }
        }
        catch (Exception innerEx)
        {
            _logger.LogError(innerEx, "Error extracting server error response");
        }
    }

    private async Task LogWebExceptionResponse(WebException webException)
    {
        try
        {
            _logger.LogError($"WebException Status: {webException.Status}");

            if (webException.Response is HttpWebResponse httpResponse)
            {
                _logger.LogError($"HTTP Status: {httpResponse.StatusCode} - {httpResponse.StatusDescription}");

                // Try to read the response body
                try
                {
                    // Any body the server returned with the failed handshake is logged in full
                    // when it is not blank. Read errors are logged and do not escape.
                    using var stream = httpResponse.GetResponseStream();
                    if (stream != null && stream.CanRead)
                    {
                        using var reader = new StreamReader(stream);
                        var responseBody = await reader.ReadToEndAsync();
                        if (!string.IsNullOrWhiteSpace(responseBody))
                        {
                            _logger.LogError($"Server Error Response: {responseBody}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Failed to read response: {ex.Message}");
                }
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error processing WebException");
        }
    }

    // Dispose called by Studio. This sequence is done to correctly release resources before stopping Studio processes.
    void IDisposable.Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    // Protected implementation of Dispose pattern.
    protected virtual void Dispose(bool disposing)
    {
        // If disposing equals true, dispose all managed and unmanaged resources.
        if (disposing && _connection is not null)
        {
            // Dispose waits for the connection to shut down before the caller continues;
            // exceptions from DisposeAsync are logged.
            try
            {
                // Blocks on DisposeAsync until the hub connection is gone, so disposal finishes
                // only after the connection is released.
                _connection.DisposeAsync().AsTask().GetAwaiter().GetResult();
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Error while disposing connection");
            }
        }
    }
}
