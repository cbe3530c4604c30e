/*
 * Tests SignalRClient against a hub process that HubServer starts once per test class. The tests
 * drive the hub over HTTP to send messages and to read back the subscriptions it received. Each
 * test gets a new client, connected in the constructor and disconnected in Dispose. The Telemetry
 * fake counts tracked events into _received, which the tests use as the number of messages that
 * arrived. Changed never allows processing on arrival, so messages wait until ProcessMessage
 * releases them, and _processed records their texts in the order they ran.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MideLix.PushNotificationProvider.Config;
using MideLix.PushNotificationProvider.Messages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MideLix.PushNotificationProvider.Tests
{
    // Runs the hub stand-in (stubs/PushNotificationHub) on 127.0.0.1 with a free port.
    public sealed class HubServer : IDisposable
    {
        private readonly string _hub;
        private Process _process;

        public HubServer()
        {
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test assembly's folder until a directory holding
            // stubs/PushNotificationHub is found. If none exists, root eventually becomes null and
            // the loop throws.
            while (!Directory.Exists(Path.Combine(root.FullName, "stubs", "PushNotificationHub")))
                root = root.Parent;
            // Of all PushNotificationHub.dll files under bin, the most recently written one is
            // run.
            _hub = Directory.GetFiles(Path.Combine(root.FullName, "stubs", "PushNotificationHub", "bin"), "PushNotificationHub.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            // Port 0 lets the server choose a free port. The first line it writes to standard
            // output is taken as its address, and the trailing slash lets Call append paths
            // directly.
            Url = Start("http://127.0.0.1:0") + "/";
        }

        public string Url { get; }

        private string Start(string url)
        {
            _process = Process.Start(new ProcessStartInfo("dotnet", $"\"{_hub}\" --urls {url}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // This blocks until the process writes a line. If the process exits first, ReadLine
            // returns null.
            return _process.StandardOutput.ReadLine();
        }

        // Kills the server, so that its connections break off, and starts a new one on the same address.
        public void Restart()
        {
            Dispose();
            // The restart reuses the address from the first start, without the trailing slash, so
            // the client's reconnect reaches the same port. The line that Start returns is not
            // used here.
            Start(Url.TrimEnd('/'));
        }

        public string Call(string path, string body = null)
        {
            using (var web = new WebClient())
                return body == null ? web.DownloadString(Url + path) : web.UploadString(Url + path, body);
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }
    }

    public class SignalRClientTests : IClassFixture<HubServer>, IDisposable
    {
        private readonly HubServer _hub;
        private readonly SignalRClient _client;
        /// <summary>
        /// Processing writes to this queue off the test thread while the test reads it, so it is a
        /// concurrent queue. Enumeration keeps the order in which items were enqueued.
        /// </summary>
        private readonly ConcurrentQueue<string> _processed = new ConcurrentQueue<string>();
        private int _received;

        private sealed class Settings : ISyncConfigurationSection
        {
            public string HubName => "notifications";

            public LogLevel LogLevel => LogLevel.Warning;
        }

        private sealed class Telemetry : ITelemetryService
        {
            private readonly SignalRClientTests _owner;

            public Telemetry(SignalRClientTests owner) => _owner = owner;

            /// <summary>
            /// Events may be tracked on other threads, so the count is incremented atomically.
            /// </summary>
            public void TrackEvent(TrackingEvent trackingEvent) => Interlocked.Increment(ref _owner._received);
        }

        // A message kind whose projects are never ready on arrival; processing records the payload's text.
        private sealed class Changed : IMessage
        {
            private readonly SignalRClientTests _owner;

            public Changed(SignalRClientTests owner) => _owner = owner;

            public string Key => "ProjectChanged";

            /// <summary>
            /// The payload's ProjectId picks the project whose mailbox the message joins.
            /// </summary>
            public Guid GetTargetId(string payload) => Guid.Parse(JsonConvert.DeserializeObject<ProjectRelatedMessage>(payload).ProjectId);

            public bool CanProcessFor(Guid targetId) => false;

            public async Task ProcessAsync(string payload)
            {
                // Because of the delay, each message finishes after some time passes. The order
                // checks would then reveal messages running at the same time.
                await Task.Delay(20);
                _owner._processed.Enqueue((string)JObject.Parse(payload)["Text"]);
            }
        }

        public SignalRClientTests(HubServer hub)
        {
            _hub = hub;
            _client = new SignalRClient(NullLogger<SignalRClient>.Instance, NullLoggerFactory.Instance, NullLoggerProvider.Instance, new Telemetry(this));
            // The hub later reports this account id and token as accountId and the Bearer
            // authorization.
            _client.SetupHubConnection(new Settings(), "account-1", "token", hub.Url);
            _client.Register(new Changed(this));
            _client.TryConnectToHubAsync().Wait();
            Assert.True(_client.IsConnected);
        }

        public void Dispose()
        {
            _client.DisconnectAsync().Wait();
        }

        /// <summary>
        /// Polls every 20 ms and fails the test once 20 seconds pass without the condition holding.
        /// </summary>
        private static async Task WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "timed out");
                await Task.Delay(20);
            }
        }

        private void Send(Guid project, string text)
        {
            // Asks the hub to push a ProjectChanged message whose payload carries the project id
            // and the text that Changed reads back.
            _hub.Call("send/ProjectChanged", JsonConvert.SerializeObject(new { ProjectId = project.ToString(), Text = text }));
        }

        [Fact]
        public async Task MessagesQueuePerProjectUntilTheProjectIsMarkedReadyThenAreProcessedInOrder()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            await _client.SubscribeToProjectChangesAsync(new[] { a.ToString(), b.ToString() });

            Send(a, "a1");
            Send(b, "b1");
            Send(a, "a2");
            Send(a, "a3");
            // All four messages have arrived, but none has been processed yet.
            await WaitUntil(() => _received == 4);
            Assert.Empty(_processed);

            // Marking a ready releases its three waiting messages in order. a4, sent afterwards,
            // is processed on arrival, while b1 keeps waiting.
            _client.ProcessMessage(a);
            await WaitUntil(() => _processed.Count == 3);
            Send(a, "a4");
            await WaitUntil(() => _processed.Count == 4);
            Assert.Equal(new[] { "a1", "a2", "a3", "a4" }, _processed);

            // b1 has waited throughout and comes out only once b is marked ready.
            _client.ProcessMessage(b);
            await WaitUntil(() => _processed.Count == 5);
            Assert.Equal("b1", _processed.Last());
        }

        [Fact]
        public async Task SubscribeIsRepeatedAfterAReconnect()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            await _client.SubscribeToProjectChangesAsync(new[] { a.ToString() });
            // The second call names a again and adds b. The hub's last subscription holds only b,
            // so ids that are already subscribed are not sent twice.
            await _client.SubscribeToProjectChangesAsync(new[] { a.ToString(), b.ToString() });
            Func<JToken[]> subscriptions = () => JArray.Parse(_hub.Call("subscriptions")).ToArray();
            Assert.Equal(new[] { b.ToString() }, subscriptions().Last()["projectIds"].Select(p => (string)p));

            // After the restart the hub is a new process with no subscriptions. The client's one
            // repeated subscription carries both ids and the account id.
            _hub.Restart();
            await WaitUntil(() => subscriptions().Length == 1);

            var again = subscriptions()[0];
            Assert.Equal(new[] { a.ToString(), b.ToString() }, again["projectIds"].Select(p => (string)p));
            Assert.Equal("account-1", (string)again["accountId"]);
            Send(b, "after reconnect");
            // The counter starts at zero for each test instance, so a count of 1 means the message
            // for b arrived after the reconnect.
            await WaitUntil(() => _received == 1);
        }

        [Fact]
        public async Task AReconnectUsesTheUpdatedAccessToken()
        {
            await _client.UpdateAccessTokenAsync("token-2");
            await _client.SubscribeToProjectChangesAsync(new[] { Guid.NewGuid().ToString() });
            Func<JToken[]> subscriptions = () => JArray.Parse(_hub.Call("subscriptions")).ToArray();

            _hub.Restart();
            await WaitUntil(() => subscriptions().Length == 1);

            // The resubscription carries the token given to UpdateAccessTokenAsync, not the one
            // from setup.
            Assert.Equal("Bearer token-2", (string)subscriptions()[0]["authorization"]);
        }

        [Fact]
        public async Task UnregisterDropsTheMailboxWithItsWaitingMessages()
        {
            var a = Guid.NewGuid();
            await _client.SubscribeToProjectChangesAsync(new[] { a.ToString() });
            Send(a, "before");
            await WaitUntil(() => _received == 1);

            // Unregistering a discards the waiting "before" message, so the ProcessMessage that
            // follows has nothing of it to release.
            _client.Unregister(new[] { a });
            _client.ProcessMessage(a);
            Send(a, "after");
            await WaitUntil(() => _received == 2);
            _client.ProcessMessage(a);

            await WaitUntil(() => _processed.Count == 1);
            // The extra 200 ms gives a late "before" time to show up, so the final check shows it
            // was dropped rather than delayed.
            await Task.Delay(200);
            Assert.Equal(new[] { "after" }, _processed);
        }
    }
}
