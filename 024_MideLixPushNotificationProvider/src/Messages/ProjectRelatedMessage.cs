namespace MideLix.PushNotificationProvider.Messages;

/// <summary>
/// The part of a message payload that names the project it is about.
/// </summary>
public class ProjectRelatedMessage
{
    public string? ProjectId { get; set; }
}
