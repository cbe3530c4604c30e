/*
 * Wires the client with null loggers and a telemetry service that echoes events to the console. It
 * then sets up, registers, connects, subscribes, waits, unregisters and disconnects, in that
 * order. The message kind is registered before connecting. If the connection fails, the program
 * returns 1 without subscribing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MideLix.PushNotificationProvider;
using MideLix.PushNotificationProvider.Config;
using MideLix.PushNotificationProvider.Messages;
using Newtonsoft.Json;

// Connects 024's SignalRClient to the push notification hub at the given URL, subscribes to one project,
// which the message kind below can process at once, and prints the "ProjectChanged" messages it receives for the given number of seconds.
internal static class Program
{
    private static async Task<int> Main(string[] args)
    {
        if (args.Length < 2 || !Guid.TryParse(args[1], out var projectId))
        {
            Console.Error.WriteLine("usage: PushNotifications <hub service url> <project guid> [seconds]");
            return 2;
        }

        var client = new SignalRClient(NullLogger<SignalRClient>.Instance, NullLoggerFactory.Instance, NullLoggerProvider.Instance, new ConsoleTelemetry());
        client.SetupHubConnection(new Settings(), "example-account", "example-token", args[0]);
        client.Register(new ProjectChangedMessage(projectId));
        await client.TryConnectToHubAsync();
        Console.WriteLine(client.IsConnected ? "connected" : "not connected");
        if (!client.IsConnected)
            return 1;

        Console.WriteLine("subscribe: " + await client.SubscribeToProjectChangesAsync(new[] { projectId.ToString() }));
        // Blocks the thread for the listening time: 30 seconds unless a third argument gives
        // another whole number. Messages handled meanwhile are printed by ProcessAsync.
        Thread.Sleep(TimeSpan.FromSeconds(args.Length > 2 ? int.Parse(args[2]) : 30));
        client.Unregister(new[] { projectId });
        await client.DisconnectAsync();
        return 0;
    }

    /// <summary>
    /// Supplies the hub name and a Warning log level to SetupHubConnection.
    /// </summary>
    private sealed class Settings : ISyncConfigurationSection
    {
        public string HubName => "notifications";

        public LogLevel LogLevel => LogLevel.Warning;
    }

    private sealed class ConsoleTelemetry : ITelemetryService
    {
        public void TrackEvent(TrackingEvent trackingEvent) =>
            Console.WriteLine($"telemetry: {trackingEvent.Name} {JsonConvert.SerializeObject(trackingEvent.Properties)}");
    }

    private sealed class ProjectChangedMessage(Guid openProject) : IMessage
    {
        public string Key => "ProjectChanged";

        /// <summary>
        /// Reads the target from the payload's ProjectId field, which must hold a GUID string or
        /// Guid.Parse throws.
        /// </summary>
        public Guid GetTargetId(string payload) => Guid.Parse(JsonConvert.DeserializeObject<ProjectRelatedMessage>(payload).ProjectId);

        /// <summary>
        /// Accepts only targets equal to the project given at construction; a payload for any other
        /// project id is turned away.
        /// </summary>
        public bool CanProcessFor(Guid targetId) => targetId == openProject;

        public Task ProcessAsync(string payload)
        {
            Console.WriteLine("message: " + payload);
            return Task.CompletedTask;
        }
    }
}
