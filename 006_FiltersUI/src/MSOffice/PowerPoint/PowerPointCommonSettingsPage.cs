/*
 * Wires PowerPointCommonSettingsControl to CommonSettings through the shared base page and sets
 * the page's id, name and help topic.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;

namespace Filters.UI.MSOffice.PowerPoint
{
    /// <summary>
    /// Page for Powerpoint filter specific settings.
    /// </summary>
    public class PowerPointCommonSettingsPage : AbstractFilterSettingsPage<PowerPointCommonSettingsControl, CommonSettings>
    {
        public PowerPointCommonSettingsPage()
        {
            Id = "PptxCommonSettings";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "Common_PPT_2007_2016";
        }

        /// <summary>
        /// UpdateUI reads the control's current Settings into its widgets, so it runs after the
        /// base call; Refresh below follows the same order.
        /// </summary>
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
