using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.PO.Settings;


namespace Filters.UI.PO
{
	/// <summary>
	/// Standard page for the common PO filter settings.
	/// </summary>
	public class CommonSettingsPage : AbstractFilterSettingsPage<CommonSettingsControl, CommonSettings>
	{
		#region Construction.

		/// <summary>
		/// The only constructor for the page.
		/// </summary>
		public CommonSettingsPage()
		{
			Id = "POFilter_CommonSettings";
			Name = StringResources.CommonSettingsPage_Name;
		}

		#endregion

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
			Control.UpdateControl();
		}

		/// <summary>
		/// This is called when the user selects to refresh the settings on the UI.  We perform
		/// no work directly but delegate to the control to update the UI
		/// from the settings data.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			//  update the UI
			Control.UpdateControl();
		}

        public override void Save()
        {
            // The check box has no change handler, so its state must be copied into the settings
            // before base.Save; reversing the order would save the previous value.
            Control.UpdateSettings();

            base.Save();
        }

        #endregion
    }
}
