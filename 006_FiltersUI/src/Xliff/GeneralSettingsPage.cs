/*
 * Hosts GeneralSettingsControl as the XLIFF general settings page and keeps it in step with the
 * settings object: reset and refresh reload the controls after the base call, and save reads the
 * controls first.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Filters.UI.Xliff
{
    public class GeneralSettingsPage : AbstractFilterSettingsPage<GeneralSettingsControl, GeneralSettings>
    {
        public GeneralSettingsPage()
        {
            Id = "Xliff_GeneralSettings";
            Name = StringResources.GeneralSettingsPage_Name;
            HelpTopic = "XLIFF_Settings";

        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }

        public override void Save()
        {
            // Runs before base.Save so that edits reach the object being saved.
            Control.UpdateSettings();
            base.Save();
        }
    }
}
