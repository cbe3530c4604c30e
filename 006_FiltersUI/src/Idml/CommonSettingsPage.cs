/*
 * Registers the IDML common settings page, pairing CommonSettingsControl with CommonSettings
 * through the shared base class.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Idml;

namespace Filters.UI.Idml
{
    public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
    {
        public CommonSettingsPage()
        {
            Id = "IDML_CommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "InDesign_CS4_IDML_General_Settings";
        }

        public override void ResetToDefaults()
        {
            // After the base reset, the control re-reads its settings so the shown values match.
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            // Re-syncs the control with its settings after the base refresh.
            base.Refresh();
            Control.UpdateControl();
        }
    }
}
