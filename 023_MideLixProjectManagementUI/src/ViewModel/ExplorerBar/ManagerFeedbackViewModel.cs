using System.Windows.Input;
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.MVVM;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.ViewModel.ExplorerBar
{
    /// <summary>
    /// The feedback form of the explorer bar: a rating and a text, sent as telemetry when the user has allowed it.
    /// </summary>
    public class ManagerFeedbackViewModel : ViewModelBase, IManagerFeedbackViewModel
    {
        private readonly IManagerViewTelemetryService _managerViewTelemetryService;

        public ManagerFeedbackViewModel(IManagerViewTelemetryService managerViewTelemetryService)
        {
            _managerViewTelemetryService = managerViewTelemetryService;
            SaveFeedbackCommand = new ManagerViewFeedbackCommand(managerViewTelemetryService);
        }

        public bool IsTelemetryEnabled => _managerViewTelemetryService.IsEnabled;

        /// <summary>
        /// The feedback being written; the form passes it to SaveFeedbackCommand.
        /// </summary>
        public ManagerViewFeedback Feedback { get; } = new ManagerViewFeedback();

        public ICommand SaveFeedbackCommand { get; }
    }
}
