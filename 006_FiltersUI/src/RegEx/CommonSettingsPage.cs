/*
 * Registers CommonSettingsControl as a settings page with a fixed id, name and help topic, and
 * re-reads the bound settings into the control after each base ResetToDefaults and Refresh call.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
	{
		public CommonSettingsPage()
		{
			Id = "Regex_CommonSettings";
			Name = StringResources.CommonSettingsPage_Name;
			HelpTopic = "RegEx_Other_Settings";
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
	}
}
