// Stand-in for the studio platform's telemetry registration of file operations. A plain stand-in: telemetry is off here.
namespace Garletor.Desktop.Platform.Services
{
    public class StudioTelemetryRegistrationService : IStudioTelemetryRegistrationService
    {
    }
}
