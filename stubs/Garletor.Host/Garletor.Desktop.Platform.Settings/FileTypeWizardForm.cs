// Stand-in for the studio platform's new file type wizard, reduced to its steps: the creator's own wizard pages, then
// the settings pages of the file type its template builds, all on the new file type's settings bundle. Leaving a step
// forward saves it once it accepts its input (a creator page's control is told the new file type's definition id; one
// that refuses keeps the wizard on its step); Finish saves the current step and every step after it, in order, and
// closes with OK.
using System;
using System.Collections.Generic;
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

        public FileTypeWizardForm(IEnumerable<FileTypeCreatorWizardPage> creatorPages, ISettingsBundle settingsBundle, string fileTypeConfigurationId,
            IEnumerable<KeyValuePair<string, IFileTypeSettingsPage>> settingsPages, string title)
        {
            foreach (var page in creatorPages)
            {
                if (page.Control is IFileTypeDefinitionConfiguringControl configuring)
                {
                    configuring.FileTypeDefintionId = new FileTypeDefinitionId(fileTypeConfigurationId);
                }
                _steps.Add(new Step { Title = page.Name, Description = page.Description, Control = page.Control });
            }
            foreach (var page in settingsPages)
            {
                page.Value.SettingsBundle = settingsBundle;
                page.Value.FileTypeConfigurationId = fileTypeConfigurationId;
                page.Value.SubContentFileTypeConfigurationIds = new List<string>();
                _steps.Add(new Step { Title = page.Key, Page = page.Value });
            }

            Text = title;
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

        public string CurrentTitle => _steps[_current].Title;

        /// <summary>Saves the current step and goes to the next one; false on the last step or when the step refuses.</summary>
        public bool Next() => _current < _steps.Count - 1 && Save(_current) && Show(_current + 1);

        /// <summary>Saves the current step and those after it; true when saved (the wizard closes), else it shows the step that refused.</summary>
        public bool Finish()
        {
            for (var index = _current; index < _steps.Count; index++)
            {
                if (!Save(index))
                {
                    Show(index);
                    return false;
                }
            }
            DialogResult = DialogResult.OK;
            return true;
        }

        private bool Save(int index)
        {
            var step = _steps[index];
            if (step.Page == null)
            {
                return !(step.Control is IFileTypeDefinitionConfiguringControl configuring) || configuring.Save();
            }
            step.Page.GetControl();
            if (!step.Page.ValidateInput())
            {
                return false;
            }
            if (index == _current)
            {
                step.Page.OnDeactivate();
            }
            step.Page.Save();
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
            _titleLabel.Text = step.Description == null ? step.Title : step.Title + Environment.NewLine + step.Description;
            _back.Enabled = index > 0;
            _next.Enabled = index < _steps.Count - 1;
            step.Page?.OnActivate();
            return true;
        }

        private class Step
        {
            public string Title { get; set; }

            public string Description { get; set; }

            public Control Control { get; set; }

            public IFileTypeSettingsPage Page { get; set; }
        }
    }
}
