// Stand-in for the studio platform's telemetry settings (the user's consent).
namespace Garletor.Platform.Interfaces.Telemetry
{
    public interface ITelemetrySettings
    {
        bool EnableTelemetrics { get; }
    }
}
