// Stand-in for the studio platform's telemetry module: the platform module registers the telemetry service, which only
// logs (nothing leaves this machine), so active or inactive telemetry is the same here and the module registers nothing.
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Desktop.Telemetry
{
    public class TelemetryModule : IModule
    {
        public TelemetryModule(bool useInactiveTelemetry)
        {
        }

        public void Initialize(IContainer container)
        {
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
