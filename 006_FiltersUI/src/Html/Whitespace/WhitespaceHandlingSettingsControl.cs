/*
 * Edits a WhitespaceHandlingSettings object through three radio buttons and one check box, and can
 * write it to a settings bundle. Each radio button carries a string in its Tag, and the same
 * string serves both ways: UpdateUI checks the button whose Tag equals WhitespaceSetting, and each
 * button's CheckedChanged handler writes its own Tag back. The import control is given callbacks
 * that swap in a new settings object and refresh the controls. Save writes to the bundle only when
 * the control was built with one.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Html.Template;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Html.Whitespace
{
    public partial class WhitespaceHandlingSettingsControl : UserControl, IFileTypeDefinitionConfiguringControl, IFileTypeSettingsAware<WhitespaceHandlingSettings>
    {

        public WhitespaceHandlingSettingsControl()
        {
            InitializeComponent();
            // These Tag strings must match the literals in UpdateSettings and the values stored in
            // WhitespaceSetting; otherwise UpdateUI finds no match and leaves the radio buttons
            // unchanged.
            radioButton_alwaysNormalize.Tag = "AlwaysNormalize";
            radioButton_alwaysPreserve.Tag = "AlwaysPreserve";
            radioButton_unlessXmlSpaceOverriden.Tag = "NormalizeWithXmlSpaceOverride";
        }




        /// <summary>
        /// Chains to the parameterless constructor so the controls and their Tags exist before
        /// UpdateUI reads them.
        /// </summary>
        public WhitespaceHandlingSettingsControl(ISettingsBundle settingsBundle, ImportControl importControl) : this()
        {
            _settingsBundle = settingsBundle;

            _settings = new WhitespaceHandlingSettings();

            // Clearing replaces the settings with a fresh default object rather than resetting
            // fields, so any earlier reference to the old object no longer tracks the UI; it
            // always reports success.
            importControl.ClearWhitespaceSettings = () =>
            {
                _settings = new WhitespaceHandlingSettings();
                UpdateUI();
                return true;
            };

            // Adopts the imported object itself, so later edits in this control change that same
            // instance.
            importControl.MapWhitespaceSettings = settings =>
            {
                _settings = settings;
                UpdateUI();
            };
            UpdateUI();
        }

        /// <summary>
        /// Setting Checked raises the matching CheckedChanged handler, which writes the same Tag
        /// back, so refreshing leaves WhitespaceSetting as it was. If the value matches no Tag, no
        /// button is changed.
        /// </summary>
        internal void UpdateUI()
        {
            if ((string)radioButton_alwaysPreserve.Tag == _settings.WhitespaceSetting)
                radioButton_alwaysPreserve.Checked = true;
            if ((string)radioButton_unlessXmlSpaceOverriden.Tag == _settings.WhitespaceSetting)
                radioButton_unlessXmlSpaceOverriden.Checked = true;
            if ((string)radioButton_alwaysNormalize.Tag == _settings.WhitespaceSetting)
                radioButton_alwaysNormalize.Checked = true;

            checkBox_alwaysNormalize.Checked = _settings.NormalizeTags;
        }

        /// <summary>
        /// Each handler writes its own Tag whenever its CheckedChanged event fires; UpdateSettings
        /// later rebuilds the value from the Checked states.
        /// </summary>
        private void radioButton_unlessXmlSpaceOverriden_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WhitespaceSetting = (string)radioButton_unlessXmlSpaceOverriden.Tag;
        }

        private void radioButton_alwaysNormalize_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WhitespaceSetting = (string)radioButton_alwaysNormalize.Tag;
        }

        private void radioButton_alwaysPreserve_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WhitespaceSetting = (string)radioButton_alwaysPreserve.Tag;
        }

        private void checkBox_alwaysNormalize_CheckedChanged(object sender, EventArgs e)
        {
            _settings.NormalizeTags = checkBox_alwaysNormalize.Checked;
        }

        private WhitespaceHandlingSettings _settings;
        private FileTypeDefinitionId _fileTypeDefinitionId;
        private ISettingsBundle _settingsBundle;

        public WhitespaceHandlingSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

		/// <summary>
		/// Must be set before Save, which reads its Id.
		/// </summary>
		public FileTypeDefinitionId FileTypeDefintionId { set => _fileTypeDefinitionId = value; }

		/// <summary>
		/// Writes the current object as it stands without calling UpdateSettings; the page's Save
		/// calls that first. Returns false when no bundle was given, as with the parameterless
		/// constructor.
		/// </summary>
		public bool Save()
        {
            if (_settingsBundle != null)
            {
                _settings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id );
                return true;
            }
            return false;
        }

        /// <summary>
        /// If no radio button is checked, WhitespaceSetting keeps its previous value; NormalizeTags
        /// always follows the check box.
        /// </summary>
        internal void UpdateSettings()
        {
            if (radioButton_alwaysPreserve.Checked)
                _settings.WhitespaceSetting = "AlwaysPreserve";
            if (radioButton_unlessXmlSpaceOverriden.Checked)
                _settings.WhitespaceSetting = "NormalizeWithXmlSpaceOverride";
            if (radioButton_alwaysNormalize.Checked)
                _settings.WhitespaceSetting = "AlwaysNormalize";
            if (checkBox_alwaysNormalize.Checked)
                _settings.NormalizeTags = true;
            else
                _settings.NormalizeTags = false;
        }
    }
}
