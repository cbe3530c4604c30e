/*
 * Declares a telemetry service that records manager view feedback and reports whether telemetry is
 * enabled.
 */
using Garletor.Desktop.Platform.Controls.Controls;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers
{
    public interface IManagerViewTelemetryService
    {
        void TrackFeedback(ManagerViewFeedback feedback);
        bool IsEnabled { get; }
    }
}
