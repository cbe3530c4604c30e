using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Bilingual.GarletorXliff;

namespace Filters.UI.GarletorXliff
{
	public class GarletorXliffGeneralSettingsPage :
		AbstractFilterSettingsPage<GarletorXliffGeneralSettingsControl, GarletorXliffGeneralSettings>
	{
		public GarletorXliffGeneralSettingsPage()
		{
			Id = "GarletorXliff_GeneralSettings";
			Name = StringResources.GarletorXliff_SettingsPage_Name;
			HelpTopic = "GARLETOR_XLIFF_Reader";
		}

		/// <summary>
		/// Resets the settings back to their default values.
		/// </summary>
		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			// The defaults have now be set in the control, so refresh the UI
			Control.UpdateUI();
		}

		/// <summary>
		/// Updates the settings with the values from the control.
		/// </summary>
		public override void Save()
		{
			// Copy the state of the UI controls to the settings object
			Control.UpdateSettings();
			// UpdateSettings must run first so the saved values include the edits made in the
			// control.
			base.Save();
		}

		public override void Refresh()
		{
			base.Refresh();
			// UpdateUI runs after the base refresh so the control shows the state that refresh
			// leaves.
			Control.UpdateUI();
		}
	}
}
