// Stand-in for the studio platform's telemetry service: nothing leaves this machine, events are only logged.
using Garletor.Platform.Interfaces.Telemetry;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Services
{
    public class TelemetryService : ITelemetryService
    {
        private readonly ILogger<TelemetryService> _logger;

        public TelemetryService(ILogger<TelemetryService> logger)
        {
            _logger = logger;
        }

        public void TrackEvent(TrackingEvent trackingEvent) => _logger.LogDebug("Telemetry event {Name}", trackingEvent.Name);
    }
}
