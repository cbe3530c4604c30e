/*
 * Shows two check boxes for a configuration's advanced entity options, loaded from the settings
 * bundle when the form is built. Nothing is written back unless Save is called, so closing without
 * it keeps the stored values. With no bundle the boxes start from a new
 * AdvancedHtmlEntitySettings, and Save keeps changes only in that in-memory object.
 */
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;

namespace Filters.UI.Html.Entities
{
    /// <summary>
    /// The advanced entity settings of a file type configuration: whether entities in attribute values are converted,
    /// and whether characters the target encoding lacks are written as entities. They are kept in the settings bundle
    /// apart from the entity sets; Save writes them there.
    /// </summary>
    public class AdvancedDefaultHtmlEntitySettingsForm : Form
    {
        private readonly ISettingsBundle _settingsBundle;
        private readonly string _fileTypeConfigurationId;
        private readonly AdvancedHtmlEntitySettings _settings = new AdvancedHtmlEntitySettings();
        private CheckBox _convertInAttributesCheckBox;
        private CheckBox _writeAsEntitiesCheckBox;
        private ButtonPanel _buttonPanel;

        public AdvancedDefaultHtmlEntitySettingsForm(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            _settingsBundle = settingsBundle;
            _fileTypeConfigurationId = fileTypeConfigurationId;
            InitializeComponent();
            if (_settingsBundle != null)
            {
                _settings.PopulateFromSettingsBundle(_settingsBundle, _fileTypeConfigurationId);
            }
            // Runs after the bundle load so the boxes show the stored values rather than those of
            // the fresh object.
            UpdateUi();
        }

        public void UpdateUi()
        {
            _convertInAttributesCheckBox.Checked = _settings.ConvertEntitiesInAttributes;
            _writeAsEntitiesCheckBox.Checked = _settings.WriteUnencodableCharactersAsEntities;
        }

        public void Save()
        {
            // The box states are copied into the settings object even without a bundle, so a later
            // UpdateUi keeps them.
            _settings.ConvertEntitiesInAttributes = _convertInAttributesCheckBox.Checked;
            _settings.WriteUnencodableCharactersAsEntities = _writeAsEntitiesCheckBox.Checked;
            if (_settingsBundle != null)
            {
                _settings.SaveToSettingsBundle(_settingsBundle, _fileTypeConfigurationId);
            }
        }

        private void InitializeComponent()
        {
            _convertInAttributesCheckBox = new CheckBox();
            _writeAsEntitiesCheckBox = new CheckBox();
            _buttonPanel = new ButtonPanel();
            SuspendLayout();
            // _convertInAttributesCheckBox
            _convertInAttributesCheckBox.AutoSize = true;
            _convertInAttributesCheckBox.Location = new System.Drawing.Point(12, 12);
            _convertInAttributesCheckBox.Name = "_convertInAttributesCheckBox";
            _convertInAttributesCheckBox.Text = "Convert entities in attribute values";
            // _writeAsEntitiesCheckBox
            _writeAsEntitiesCheckBox.AutoSize = true;
            _writeAsEntitiesCheckBox.Location = new System.Drawing.Point(12, 38);
            _writeAsEntitiesCheckBox.Name = "_writeAsEntitiesCheckBox";
            _writeAsEntitiesCheckBox.Text = "Write characters the target encoding lacks as entities";
            // _buttonPanel
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.Name = "_buttonPanel";
            // AdvancedDefaultHtmlEntitySettingsForm
            ClientSize = new System.Drawing.Size(360, 110);
            Controls.Add(_convertInAttributesCheckBox);
            Controls.Add(_writeAsEntitiesCheckBox);
            Controls.Add(_buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AdvancedDefaultHtmlEntitySettingsForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Advanced Entity Settings";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
