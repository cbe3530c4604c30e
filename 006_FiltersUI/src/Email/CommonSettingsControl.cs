using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Email.Settings;

namespace Filters.UI.Email
{
    /// <summary>
    /// Control displaying email common settings for filter configuration
    /// </summary>
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        private CommonSettings _commonSettings = null;
        private IList<string> _embeddedProcessorFileTypeIds;

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the embedded processor ids
        /// </summary>
        /// <param name="embeddedProcessorIds"></param>
        public void InitializeData(IList<string> embeddedProcessorIds)
        {
            // This must be called before Settings is assigned, because the setter runs
            // UpdateControl, which passes these ids to both combo boxes.
            _embeddedProcessorFileTypeIds = embeddedProcessorIds;
        }

        /// <summary>
        /// Sets and gets the settings object that should be displayed/updated.
        /// </summary>
        public CommonSettings Settings
        {
            get { return _commonSettings; }
            set
            {
                _commonSettings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Updates the settings to current control state
        /// </summary>
        public void UpdateSettings()
        {
            // Copies the combo selections into the settings object. The page calls this on Save
            // and on deactivation.
            _commonSettings.EmbeddedProcessorIdForHtmlContent = htmlProcessorComboBox.SelectedFileTypeId;
            _commonSettings.EmbeddedProcessorIdForPlainTextContent = textProcessorComboBox.SelectedFileTypeId;
        }


        /// <summary>
        /// Resets the settings to their default values and updates the controls.
        /// </summary>
        public void ResetToDefaults()
        {
            // Resets the settings object itself, then reloads both combo boxes from it.
            _commonSettings.ResetToDefaults();
            UpdateControl();
        }

        /// <summary>
        /// This method will update the control with the current value of the associated settings object
        /// </summary>
        public void UpdateControl()
        {
            // Both combo boxes are built from the same id list, each preselecting the id stored
            // for its content type.
            htmlProcessorComboBox.Initialize(_embeddedProcessorFileTypeIds, _commonSettings.EmbeddedProcessorIdForHtmlContent);
            textProcessorComboBox.Initialize(_embeddedProcessorFileTypeIds, _commonSettings.EmbeddedProcessorIdForPlainTextContent);
        }
    }
}
