/*
 * Shows the WhitespaceSetting of an XmlWhitespaceHandlingSettings object as three radio buttons in
 * one group box and writes the checked choice back. Assigning Settings refreshes the buttons
 * through UpdateUi. Changes reach the held object only when UpdateSettings is called.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xml2.WhitespaceNormalization
{
    /// <summary>
    /// How an XML file type handles whitespace: always normalize, always preserve, or normalize unless
    /// xml:space="preserve". The choice reaches the settings only through UpdateSettings.
    /// </summary>
    public class WhitespaceNormalizationOptionsControl : UserControl, IFileTypeSettingsAware<XmlWhitespaceHandlingSettings>
    {
        private XmlWhitespaceHandlingSettings _settings;
        private GroupBox _groupBox;
        private RadioButton _alwaysNormalize;
        private RadioButton _alwaysPreserve;
        private RadioButton _normalizeUnlessXmlSpacePreserve;

        public WhitespaceNormalizationOptionsControl()
        {
            InitializeComponent();
        }

        public XmlWhitespaceHandlingSettings Settings
        {
            get { return _settings; }
            set
            {
                // Settings must not be null, because UpdateUi reads it straight away.
                _settings = value;
                UpdateUi();
            }
        }

        public void UpdateUi()
        {
            // Each button matches one exact stored string. Any other value, null included, leaves
            // no button checked.
            _alwaysNormalize.Checked = Settings.WhitespaceSetting == "AlwaysNormalize";
            _alwaysPreserve.Checked = Settings.WhitespaceSetting == "AlwaysPreserve";
            _normalizeUnlessXmlSpacePreserve.Checked = Settings.WhitespaceSetting == "NormalizeWithXmlSpaceOverride";
        }

        /// <summary>
        /// With no button checked the stored value is left as it was, so an unrecognised setting
        /// survives a save.
        /// </summary>
        public void UpdateSettings()
        {
            if (_alwaysNormalize.Checked)
            {
                Settings.WhitespaceSetting = "AlwaysNormalize";
            }
            else if (_alwaysPreserve.Checked)
            {
                Settings.WhitespaceSetting = "AlwaysPreserve";
            }
            else if (_normalizeUnlessXmlSpacePreserve.Checked)
            {
                Settings.WhitespaceSetting = "NormalizeWithXmlSpaceOverride";
            }
        }

        private void InitializeComponent()
        {
            _groupBox = new GroupBox();
            _alwaysNormalize = new RadioButton();
            _alwaysPreserve = new RadioButton();
            _normalizeUnlessXmlSpacePreserve = new RadioButton();
            _groupBox.SuspendLayout();
            SuspendLayout();
            // _groupBox
            _groupBox.Controls.Add(_alwaysNormalize);
            _groupBox.Controls.Add(_alwaysPreserve);
            _groupBox.Controls.Add(_normalizeUnlessXmlSpacePreserve);
            _groupBox.Dock = DockStyle.Top;
            _groupBox.Name = "_groupBox";
            _groupBox.Size = new System.Drawing.Size(460, 104);
            _groupBox.Text = StringResources.WhitespaceSettingsPage_Name;
            // _alwaysNormalize
            _alwaysNormalize.AutoSize = true;
            _alwaysNormalize.Location = new System.Drawing.Point(12, 22);
            _alwaysNormalize.Name = "_alwaysNormalize";
            _alwaysNormalize.Text = StringResources.WhitespaceAlwaysNormalize;
            // _alwaysPreserve
            _alwaysPreserve.AutoSize = true;
            _alwaysPreserve.Location = new System.Drawing.Point(12, 48);
            _alwaysPreserve.Name = "_alwaysPreserve";
            _alwaysPreserve.Text = StringResources.WhitespaceAlwaysPreserve;
            // _normalizeUnlessXmlSpacePreserve
            _normalizeUnlessXmlSpacePreserve.AutoSize = true;
            _normalizeUnlessXmlSpacePreserve.Location = new System.Drawing.Point(12, 74);
            _normalizeUnlessXmlSpacePreserve.Name = "_normalizeUnlessXmlSpacePreserve";
            _normalizeUnlessXmlSpacePreserve.Text = StringResources.WhitespaceNormalizeUnless;
            // WhitespaceNormalizationOptionsControl
            Controls.Add(_groupBox);
            Name = "WhitespaceNormalizationOptionsControl";
            Size = new System.Drawing.Size(470, 120);
            _groupBox.ResumeLayout(false);
            _groupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
