using System;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.IO;
using System.Windows.Forms;

namespace Filters.UI.DotNetLibraries
{
    /// <summary>
    /// Control displaying .NET library common settings for filter configuration
    /// </summary>
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        private CommonSettings _settings = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Updates the settings
        /// </summary>
        public void UpdateSettings()
        {
            // All four values are copied from the controls. The signing key is taken as typed,
            // with no file check.
            _settings.PlaceDllInCultureFolder = checkBoxPlaceDllInMatchingFolder.Checked;
            _settings.UseNeutralCultures = checkBoxUseNeutralCulture.Checked;
            _settings.ConvertHotKeyCharacterToPlaceholder =  checkBoxConvertHotKeyCharacterToPlaceholder.Checked;
            
            _settings.SigningKey =  textBoxSigningKey.Text;
        }
        
        /// <summary>
        /// Resets the settings to their default value and updates the controls.
        /// </summary>
        public void ResetToDefaults()
        {
            // Resets the settings object itself, then reloads the controls from it.
            _settings.ResetToDefaults();
            UpdateControl();
        }

        /// <summary>
        /// Sets and gets the settings object that should be displayed/updated.
        /// </summary>
        public CommonSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// This method will update the control with the current value of the associated settings object
        /// </summary>
        public void UpdateControl()
        {
            this.checkBoxPlaceDllInMatchingFolder.Checked = _settings.PlaceDllInCultureFolder;
            this.checkBoxUseNeutralCulture.Checked = _settings.UseNeutralCultures;
            this.checkBoxConvertHotKeyCharacterToPlaceholder.Checked = _settings.ConvertHotKeyCharacterToPlaceholder;
            // Only a non-null key is copied. With null, the text box keeps its current text.
            if (_settings.SigningKey != null)
            {
                this.textBoxSigningKey.Text = _settings.SigningKey;
            }
        }

        private void selectSigningKeyButton_Click(object sender, EventArgs e)
        {
            // Restricts the dialog to a single .snk file.
            _selectSigningKeyFileDialog.Multiselect = false;
            _selectSigningKeyFileDialog.Filter = "Strong Name Key | *.snk;";
            if (DialogResult.OK == _selectSigningKeyFileDialog.ShowDialog())
            {
                // A cancelled dialog, an empty name or a path that no longer exists leaves the
                // current key path unchanged.
                if (string.IsNullOrEmpty(_selectSigningKeyFileDialog.FileName) || 
                    !File.Exists(_selectSigningKeyFileDialog.FileName))
                {
                    return;
                }
                this.textBoxSigningKey.Text = _selectSigningKeyFileDialog.FileName;
            }
        }
    }
}
