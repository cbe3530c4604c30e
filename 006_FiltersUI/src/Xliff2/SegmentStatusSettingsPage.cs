/*
 * Settings page hosting the Xliff 2 status mapping control. After a base reset or refresh, it
 * calls LoadSettings so the combos and checked list show the current values. No Save override is
 * needed, because the control writes each change straight into the settings.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;

namespace Filters.UI.Xliff2
{
    public class SegmentStatusSettingsPage : AbstractFilterSettingsPage<SegmentStatusMappingSettingsControl, SegmentStatusMappingSettings>
    {
        public SegmentStatusSettingsPage()
        {
             Id = "Xliff2_CommonSettings";
             Name = StringResources.SegmentStatusSettingsPage_Name;
             HelpTopic = "Segment_status_mapping_XLIFF_2";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.LoadSettings();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.LoadSettings();
        }
    }
}
