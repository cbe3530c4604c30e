// Stand-in for the studio platform's options dialog, reduced to one file type settings page: shows the page's control
// with OK, Cancel and Reset; OK saves the page into its settings bundle once the page accepts its input.
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Desktop.Platform.Settings
{
    public class SettingsPageForm : Form
    {
        private readonly IFileTypeSettingsPage _page;

        public SettingsPageForm(IFileTypeSettingsPage page, string title)
        {
            _page = page;
            Text = title;
            ClientSize = new System.Drawing.Size(640, 560);
            StartPosition = FormStartPosition.CenterScreen;
            var control = (Control)page.GetControl();
            control.Dock = DockStyle.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Name = "okButton", Text = "OK" };
            var reset = new Button { Name = "resetButton", Text = "Reset", AutoSize = true };
            ok.Click += (sender, e) => Accept();
            reset.Click += (sender, e) => _page.ResetToDefaults();
            buttons.Controls.AddRange(new Control[] { cancel, ok, reset });
            Controls.Add(control);
            Controls.Add(buttons);
            CancelButton = cancel;
            Shown += (sender, e) => _page.OnActivate();
        }

        /// <summary>Saves the page when it accepts its input; true when saved (and the dialog closes).</summary>
        public bool Accept()
        {
            if (!_page.ValidateInput())
            {
                return false;
            }
            _page.OnDeactivate();
            _page.Save();
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
