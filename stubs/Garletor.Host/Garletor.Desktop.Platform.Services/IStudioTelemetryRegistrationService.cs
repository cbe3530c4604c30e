// Stand-in for the studio platform's telemetry registration of file operations.
namespace Garletor.Desktop.Platform.Services
{
    public interface IStudioTelemetryRegistrationService
    {
    }
}
