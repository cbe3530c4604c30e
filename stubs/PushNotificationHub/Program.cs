// Stand-in for the push notification service: a SignalR hub at /<hub> (default "notifications") that takes
// project subscriptions (one group per project) and sends the project messages posted to /send/<key> to the
// project's subscribers; /subscriptions lists the subscribe calls received, with the connection's AccountId and
// Authorization headers. Prints the address it listens on (start it with --urls http://127.0.0.1:0 for a free port).
using System.Collections.Concurrent;
using System.Text.Json;
using Microsoft.AspNetCore.SignalR;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
builder.Services.AddSignalR();
builder.Services.AddSingleton<ConcurrentQueue<Subscription>>();
var app = builder.Build();

app.MapHub<NotificationHub>("/" + (app.Configuration["hub"] ?? "notifications"));
app.MapPost("/send/{key}", async (string key, HttpRequest request, IHubContext<NotificationHub> hub) =>
{
    var payload = await new StreamReader(request.Body).ReadToEndAsync();
    var projectId = JsonDocument.Parse(payload).RootElement.GetProperty("ProjectId").GetString();
    await hub.Clients.Group(projectId!).SendAsync(key, "hub", payload);
});
app.MapGet("/subscriptions", (ConcurrentQueue<Subscription> subscriptions) => subscriptions.ToArray());

app.Start();
Console.WriteLine(app.Urls.First());
app.WaitForShutdown();

record Subscription(string ConnectionId, string? AccountId, string? Authorization, string[] ProjectIds);

class NotificationHub(ConcurrentQueue<Subscription> subscriptions) : Hub
{
    public async Task<string> SubscribeToProjectChanges(string[] projectIds)
    {
        var headers = Context.GetHttpContext()?.Request.Headers;
        subscriptions.Enqueue(new Subscription(Context.ConnectionId, headers?["AccountId"].ToString(), headers?.Authorization.ToString(), projectIds));
        foreach (var projectId in projectIds)
            await Groups.AddToGroupAsync(Context.ConnectionId, projectId);
        return $"{projectIds.Length} subscribed";
    }

    public void UpdateAccessToken(string accessToken)
    {
    }
}
