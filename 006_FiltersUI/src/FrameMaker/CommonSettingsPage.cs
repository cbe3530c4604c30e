/*
 * Settings page hosting CommonSettingsControl, syncing it with the page's settings: control values
 * go into the settings before saving, and the control reloads after reset or refresh.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings;

namespace Filters.UI.FrameMaker
{
    public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
    {
        #region construction

        public CommonSettingsPage()
        {
            Id = "FrameMaker_2_0_CommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "FrameMaker_Settings";
        }

        #endregion

        #region SettingsPage members

        public override void Save()
        {
            // Runs first so the settings hold the control's current values when base.Save runs.
            Control.UpdateSettings();
            base.Save();
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Called after the base reset so the controls show the restored values.
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }

        #endregion
    }
}
