/*
 * Hosts the common settings control as a filter settings page. After the base class resets or
 * refreshes the settings, it calls UpdateUI so the control shows the current values.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.JavaResource;

namespace Filters.UI.Java
{
	public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
	{
		public CommonSettingsPage()
			: base()
		{
			Id = "JavaResourceFilter_CommonSettings";
			Name = StringResources.CommonSettingsPage_Name;
			HelpTopic = "TRJavaResourceFilter_Other";
		}

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			// Runs after the base reset so the control reads the restored values.
			this.Control.UpdateUI();
		}

		public override void Refresh()
		{
			base.Refresh();
			this.Control.UpdateUI();
		}
	}
}
