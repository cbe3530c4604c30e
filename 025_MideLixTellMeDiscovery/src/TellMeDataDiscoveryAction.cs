/*
 * Runs as a command that opens a modal window hosting the discovery control. Each time it runs, it
 * builds a controller from a discovery service over the studio's actions and its two settings
 * dialogs, together with the JSON writer for the discovered entries.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using MideLix.TellMe.Discovery.Implementation;
using MideLix.TellMeProvider;

namespace MideLix.TellMe.Discovery
{
    /// <summary>
    /// Opens the discovery panel over the studio's actions, Options pages and Project Settings pages.
    /// </summary>
    public class TellMeDataDiscoveryAction : AbstractAction
    {
        private readonly IActionService _actionService;
        private readonly ISettingsDialogService _settingsDialogService;
        private readonly IJsonWriter<TellMeActionData> _jsonWriter;
        private readonly IMessageService _messageService;

        public TellMeDataDiscoveryAction(IActionService actionService, ISettingsDialogService settingsDialogService,
            IJsonWriter<TellMeActionData> jsonWriter, IMessageService messageService)
        {
            _actionService = actionService;
            _settingsDialogService = settingsDialogService;
            _jsonWriter = jsonWriter;
            _messageService = messageService;
        }

        public override void Execute()
        {
            // The form is fixed at 800 by 600 and centered on screen. The using block disposes it
            // once the modal dialog returns.
            using (var window = new Form { Text = Name, Size = new Size(800, 600), StartPosition = FormStartPosition.CenterScreen })
            {
                window.Controls.Add(new DiscoverTellMeDataControl(CreateController(), _messageService) { Dock = DockStyle.Fill });
                window.ShowDialog();
            }
        }

        /// <summary>
        /// The project settings dialog is null when no project is selected.
        /// </summary>
        internal ITellMeController CreateController()
        {
            // Built anew on every call, so each opening reads the dialogs the settings dialog
            // service holds at that moment.
            var discoveryService = new DiscoveryService(_actionService, _settingsDialogService.OptionsDialog, _settingsDialogService.ProjectSettingsDialog);
            return new TellMeController(discoveryService, _jsonWriter);
        }
    }
}
