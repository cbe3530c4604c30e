namespace MideLix.PushNotificationProvider.Messages;

/// <summary>
/// A received message waiting in a mailbox: its kind and its payload.
/// </summary>
public class MessageEnvelope
{
    public MessageEnvelope(IMessage message, string payload)
    {
        Message = message;
        Payload = payload;
    }

    public IMessage Message { get; }

    public string Payload { get; }
}
