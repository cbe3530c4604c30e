using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Photoshop.Settings;


namespace Filters.UI.Photoshop
{
	/// <summary>
	/// The settings page contains the common settings of the Photoshop filter.
	/// </summary>
	public class PhotoshopCommonSettingsPage : AbstractFilterSettingsPage<PhotoshopCommonSettingsControl, CommonSettings>
	{
		#region Construction.

		/// <summary>
		/// The only constructor for the page.
		/// </summary>
		public PhotoshopCommonSettingsPage()
		{
			Id = "PhotoshopCommonSettings";
			// No Save override is needed: the check box handler writes each change into the
			// settings as it happens.
			Name = StringResources.CommonSettingsPage_Name;
		}

		#endregion Construction.

		#region Overridden ISettingsPage methods.

		/// <summary>
		/// This is called when the user selects to reset the defaults for the filter.
		/// Here we re-create the settings and then update the UI.
		/// </summary>
		public override void ResetToDefaults()
		{
			//  call the base implementation to ensure that property change events are not suppressed
			base.ResetToDefaults();
			//  then update the UI
			Control.UpdateUI();
		}

		/// <summary>
		/// This is called when the user selects to refresh the settings on the UI.  We perform
		/// no work directly but delegate to the control to update the UI
		/// from the settings data.
		/// </summary>
		public override void Refresh()
		{
			// This control reloads through UpdateUI rather than UpdateControl.
			base.Refresh();
			//  update the UI
			Control.UpdateUI();
		}

		#endregion
	}
}
