/*
 * Forwards feedback from the manager view to the telemetry service; parameters that are not
 * feedback objects are ignored, and CanExecute always returns true.
 */
using Garletor.Desktop.Platform.Controls.Controls;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Commands
{
    public class ManagerViewFeedbackCommand : AbstractProjectCommand
    {
        private readonly IManagerViewTelemetryService _managerViewTelemetryService;

        public ManagerViewFeedbackCommand(IManagerViewTelemetryService managerViewTelemetryService)
            : base(null)
        {
            _managerViewTelemetryService = managerViewTelemetryService;
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override void Execute(object parameter)
        {
            if (parameter is ManagerViewFeedback feedback)
            {
                _managerViewTelemetryService.TrackFeedback(feedback);
            }
        }
    }
}
