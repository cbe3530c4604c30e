// Stand-in for the studio platform's telemetry service: the host hands in an implementation.
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.Desktop.Platform.Services
{
    public interface ITelemetryService
    {
        void TrackEvent(TrackingEvent trackingEvent);
    }
}
