using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.QuarkXPress;


namespace Filters.UI.QuarkXPress
{
	/// <summary>
	/// The settings page contains all the settings that are specific to the QuarkXPress filter.
	/// </summary>
	public class SettingsPage : AbstractFilterSettingsPage<SettingsControl, Settings>
	{
		/// <summary>
		/// The only constructor for the page.
		/// </summary>
		public SettingsPage()
		{
			// No Save override is needed: the control's CheckedChanged handlers write each change
			// into the settings as it happens.
			Id = "QuarkXPress_GeneralSettings";
			Name = StringResources.CommonSettingsPage_Name;
			HelpTopic = "QuarkXPress_filter_settings";
		}

		/// <summary>
		/// This is called when the user selects to reset the defaults for the filter.
		/// Here we re-create the settings and then update the UI.
		/// </summary>
		public override void ResetToDefaults()
		{
			//  call the base implementation to ensure that property change events are not suppressed
			base.ResetToDefaults();
			//  then update the UI
			Control.UpdateControl();
		}

		/// <summary>
		/// This is called when the user selects to refresh the settings on the UI.  We perform
		/// no work directly but delegate to the control to update the UI
		/// from the settings data.
		/// </summary>
		public override void Refresh()
		{
			// The base refresh runs before the check boxes are reloaded from the settings.
			base.Refresh();
			//  update the UI
			Control.UpdateControl();
		}
	}
}
