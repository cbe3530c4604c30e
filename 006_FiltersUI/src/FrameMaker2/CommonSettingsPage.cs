/*
 * Registers the FrameMaker common-settings page under a fixed Id, and calls UpdateUi after the
 * base class resets or refreshes, so the control shows current values.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Filters.UI.FrameMaker2
{
	public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
	{
		public CommonSettingsPage()
		{
			Id = "BilingualFrameMakerCommonSettings";
			Name = StringResources.CommonSettingsPage_Name;
		}

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			Control.UpdateUi();
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateUi();
		}
	}
}
