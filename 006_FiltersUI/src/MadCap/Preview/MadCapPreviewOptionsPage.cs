/*
 * Options page for the MadCap preview that pairs MadCapPreviewControl with MadCapPreviewSettings.
 * After each base reset-to-defaults or refresh it rebuilds the control's file grid through
 * UpdateUI.
 */
using Filters.UI.Common.Shared;

namespace Filters.UI.MadCap.Preview
{
    public class MadCapPreviewOptionsPage :
        AbstractFilterSettingsPage<MadCapPreviewControl, MadCapPreviewSettings>
    {
        public MadCapPreviewOptionsPage()
        {
            Id = "MadCap_2_PreviewSettings";
            Name = StringResources.PreviewSettingsPage_Name;
            HelpTopic = "Generic_XML_Preview_Options";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
