using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.DotNetLibraries.Settings;

namespace Filters.UI.DotNetLibraries
{
    /// <summary>
    /// .NET Satellite common settings page
    /// </summary>
    public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
    {
        /// <summary>
        /// Constructor for CommonSettingsPage
        /// </summary>
        public CommonSettingsPage()
        {
            Id = "CommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "CommonSettings";
        }

        /// <summary>
        /// Reset to defaults
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The control reset resets the same settings object again and reloads the checkboxes
            // and key path.
            Control.ResetToDefaults();
        }

        /// <summary>
        /// Updates the settings
        /// </summary>
        public override void Save()
        {
            // Checkbox and key values are copied into the settings before the base save, so
            // current edits are included.
            Control.UpdateSettings();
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
        /// Gets the control and updates it with the current settings
        /// </summary>
        /// <returns></returns>
        public override object GetControl()
        {
            // Returns null when the base control is missing or of another type.
            var resxSatelliteCommonSettingsControl = base.GetControl() as CommonSettingsControl;
            if (resxSatelliteCommonSettingsControl == null)
            {
                return null;
            }
            // Assigning Settings already runs UpdateControl through the setter.
            resxSatelliteCommonSettingsControl.Settings = Settings;
            resxSatelliteCommonSettingsControl.UpdateControl();
            return resxSatelliteCommonSettingsControl;
        }

        /// <summary>
        /// Creates the control and assigns the settings
        /// </summary>
        protected override CommonSettingsControl CreateAndInitializeControl()
        {
            // The object initializer assigns Settings, which runs UpdateControl, so the controls
            // are populated before the explicit call.
            var resxSatelliteCommonSettingsControl = new CommonSettingsControl {Settings = Settings};

            resxSatelliteCommonSettingsControl.UpdateControl();

            return resxSatelliteCommonSettingsControl;
        }

        /// <summary>
        /// Writes the latest user state to the settings when the page is deactivated.
        /// </summary>
        public override void OnDeactivate()
        {
            // Writes the checkbox and key values to the settings so they survive switching pages.
            Control.UpdateSettings();
            base.OnDeactivate();
        }
    }
}
