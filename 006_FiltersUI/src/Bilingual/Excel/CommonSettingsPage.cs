using Filters.UI.Bilingual.Excel.Controls;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;

namespace Filters.UI.Bilingual.Excel
{
	/// <summary>
	/// The page of the bilingual Excel settings: the control edits its fields and lists and
	/// writes them into the settings on save, once its column checks pass.
	/// </summary>
	public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
	{
		public CommonSettingsPage()
		{
			Id = "BilingualExcel_CommonSettings";
			Name = StringResources.CommonSettingsPage_Name;
		}

		public override bool ValidateInput()
		{
			return Control.ValidateInput();
		}

		public override void Save()
		{
			Control.UpdateSettings();
			base.Save();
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
