/*
 * Hosts the Visio common-settings control in a generic filter settings page. After the base class
 * resets or reloads the settings, it calls UpdateUI so that the check boxes show the current
 * values.
 */
using Filters.UI.Common.Shared;
using Filters.UI.Common.Shared.Behaviors;
using Garletor.FileTypeSupport.Filters.Visio.Settings;

namespace Filters.UI.Visio
{
    public class VisioCommonSettingsPage : AbstractFilterSettingsPage<VisioCommonSettingsControl, CommonSettings>
    {
        public VisioCommonSettingsPage()
        {
			Id = "VisioCommonSettings";
			Name = StringResources.CommonSettingsPage_Name;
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
