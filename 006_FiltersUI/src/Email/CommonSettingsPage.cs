using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Email.Settings;

namespace Filters.UI.Email
{
    /// <summary>
    /// Email common settings page
    /// </summary>
    public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
    {
        /// <summary>
        /// Constructor, initializes page properties
        /// </summary>
        public CommonSettingsPage()
        {
            Id = "EmailCommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "Email_CommonSettings";
        }

        /// <summary>
        /// Reset to defaults
        /// </summary>
        public override void ResetToDefaults()
        {
            // The control reset resets the same settings object again and then refreshes the combo
            // boxes.
            base.ResetToDefaults();
            Control.ResetToDefaults();
        }

        /// <summary>
        /// Updates the settings
        /// </summary>
        public override void Save()
        {
            // Control state is written into the settings before the base save, so edits not yet
            // copied are not lost.
            this.Control.UpdateSettings();
            base.Save();
        }

        /// <summary>
        /// Update the UI
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }

        /// <summary>
        /// Gets the control, updates with embedded processor Ids
        /// </summary>
        /// <returns></returns>
        public override object GetControl()
        {
            // Returns null when the base control is missing or of another type.
            var commonSettingsControl = base.GetControl() as CommonSettingsControl;

            if (commonSettingsControl == null)
            {
                return null;
            }

            // Ids go in before Settings, because the Settings setter already calls UpdateControl,
            // which needs them.
            commonSettingsControl.InitializeData(SubContentFileTypeConfigurationIds);
            commonSettingsControl.Settings = Settings;
            commonSettingsControl.UpdateControl();
            return commonSettingsControl;
        }

        /// <summary>
        /// Creates the control and assign the settings, update the available embedded processor Ids
        /// </summary>
        /// <returns></returns>
        protected override CommonSettingsControl CreateAndInitializeControl()
        {
            var commonSettingsControl = new CommonSettingsControl();
            // Same order as GetControl: processor ids first, then Settings, whose setter fills the
            // combo boxes.
            commonSettingsControl.InitializeData(SubContentFileTypeConfigurationIds);
            commonSettingsControl.Settings = Settings;
            commonSettingsControl.UpdateControl();
            return commonSettingsControl;
        }

        /// <summary>
        /// Writes the latest user state to the settings when the page is deactivated.
        /// </summary>
        public override void OnDeactivate()
        {
            // Writes the selections to the settings so they survive switching to another page.
            Control.UpdateSettings();
            base.OnDeactivate();
        }
    }
}
