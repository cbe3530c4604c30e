// Stand-in for the studio platform's telemetry settings: telemetry is off unless the user turns it on.
namespace Garletor.Platform.Interfaces.Telemetry
{
    public class TelemetrySettings : ITelemetrySettings
    {
        public bool EnableTelemetrics { get; set; }
    }
}
