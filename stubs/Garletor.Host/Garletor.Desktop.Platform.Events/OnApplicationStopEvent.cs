// Stand-in for the studio platform's event published when the studio is about to stop.
namespace Garletor.Desktop.Platform.Events
{
    public class OnApplicationStopEvent
    {
    }
}
