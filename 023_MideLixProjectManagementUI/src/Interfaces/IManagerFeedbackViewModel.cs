/*
 * Declares a feedback view model with a save command and a flag for whether telemetry is enabled.
 */
using System.Windows.Input;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    public interface IManagerFeedbackViewModel
    {
        bool IsTelemetryEnabled { get; }
        ICommand SaveFeedbackCommand { get; }
    }
}
