/*
 * Registers the ICML general settings page with its id, localized name and help topic, hosting
 * CommonSettingsControl.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;

namespace Filters.UI.Icml
{
    public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
    {
        public CommonSettingsPage()
            : base()
        {
            this.Id = "Icml_CommonSettings";
            this.Name = StringResources.CommonSettingsPage_Name;

            base.HelpTopic = @"InDesign_CS4_ICML_General_Settings";
        }

        public override void ResetToDefaults()
        {
            // Once base.ResetToDefaults returns, UpdateUI copies the settings values back into the
            // controls; Refresh does the same.
            base.ResetToDefaults();
            this.Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            this.Control.UpdateUI();
        }
    }
}
