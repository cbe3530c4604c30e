// Stand-in for the studio platform's new file type wizard, reduced to its steps: the creator's own wizard pages, then
// the settings pages of the file type its template builds, all on the new file type's settings bundle. Next leaves a
// step only when it accepts its input; Finish saves every step into the bundle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.Desktop.Platform.Settings
{
    public class FileTypeWizardForm : Form
    {
        private readonly List<Step> _steps = new List<Step>();
        private readonly Label _titleLabel = new Label { Dock = DockStyle.Top, Height = 40, Name = "titleLabel", Padding = new Padding(8) };
        private readonly Panel _content = new Panel { Dock = DockStyle.Fill, Name = "content" };
        private readonly Button _back = new Button { Name = "backButton", Text = "< Back" };
        private readonly Button _next = new Button { Name = "nextButton", Text = "Next >" };
        private int _current = -1;

        public FileTypeWizardForm(IFileTypeCreator creator, ISettingsBundle settingsBundle, string fileTypeConfigurationId,
            IEnumerable<KeyValuePair<string, IFileTypeSettingsPage>> settingsPages)
        {
            foreach (var page in creator.CreateWizardPages(settingsBundle))
            {
                if (page.Control is IFileTypeDefinitionConfiguringControl configuring)
                {
                    configuring.FileTypeDefintionId = new FileTypeDefinitionId(fileTypeConfigurationId);
                }
                _steps.Add(new Step { Title = page.Name + Environment.NewLine + page.Description, Control = page.Control });
            }
            foreach (var page in settingsPages)
            {
                page.Value.SettingsBundle = settingsBundle;
                page.Value.FileTypeConfigurationId = fileTypeConfigurationId;
                page.Value.SubContentFileTypeConfigurationIds = new List<string>();
                _steps.Add(new Step { Title = page.Key, Page = page.Value });
            }

            Text = "New File Type: " + creator.Description?.Content;
            ClientSize = new System.Drawing.Size(680, 600);
            StartPosition = FormStartPosition.CenterScreen;
            var finish = new Button { Name = "finishButton", Text = "Finish" };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            _back.Click += (sender, e) => Show(_current - 1);
            _next.Click += (sender, e) => Next();
            finish.Click += (sender, e) => Finish();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            buttons.Controls.AddRange(new Control[] { cancel, finish, _next, _back });
            Controls.Add(_content);
            Controls.Add(_titleLabel);
            Controls.Add(buttons);
            CancelButton = cancel;
            Show(0);
        }

        public int StepCount => _steps.Count;

        /// <summary>Goes to the next step once the current one accepts its input.</summary>
        public bool Next() => Leave() && Show(_current + 1);

        /// <summary>Saves every step into the bundle, once each accepts its input; true when saved (the wizard closes).</summary>
        public bool Finish()
        {
            if (!Leave())
            {
                return false;
            }
            foreach (var step in _steps)
            {
                if (step.Page != null)
                {
                    step.Page.GetControl();
                    if (!step.Page.ValidateInput())
                    {
                        return false;
                    }
                    step.Page.Save();
                }
                else if (step.Control is IFileTypeDefinitionConfiguringControl configuring && !configuring.Save())
                {
                    return false;
                }
            }
            DialogResult = DialogResult.OK;
            return true;
        }

        private bool Leave()
        {
            if (_current < 0 || _current >= _steps.Count)
            {
                return true;
            }
            var step = _steps[_current];
            if (step.Page == null)
            {
                return true;
            }
            if (!step.Page.ValidateInput())
            {
                return false;
            }
            step.Page.OnDeactivate();
            return true;
        }

        private bool Show(int index)
        {
            if (index < 0 || index >= _steps.Count)
            {
                return false;
            }
            _current = index;
            var step = _steps[index];
            var control = step.Control ?? (Control)step.Page.GetControl();
            control.Dock = DockStyle.Fill;
            _content.Controls.Clear();
            _content.Controls.Add(control);
            _titleLabel.Text = step.Title;
            _back.Enabled = index > 0;
            _next.Enabled = index < _steps.Count - 1;
            step.Page?.OnActivate();
            return true;
        }

        private class Step
        {
            public string Title { get; set; }

            public Control Control { get; set; }

            public IFileTypeSettingsPage Page { get; set; }
        }
    }
}
