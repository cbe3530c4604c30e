using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Native.PDF;


namespace Filters.UI.PDF
{
	/// <summary>
	/// The settings page contains all the settings that are specific to the PDF filter.
	/// </summary>
	public class ConverterPage : AbstractFilterSettingsPage<SettingsControl, ConverterSettings>
	{

		#region Construction.

		/// <summary>
		/// The only constructor for the page.
		/// </summary>
		public ConverterPage()
		{
			Id = "PDF_Converter";
			Name = StringResources.ConverterPage_Name;
			HelpTopic = "PDF_Settings";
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
			// The control writes its values into the settings first, so whatever it writes is
			// included in what base.Save handles; calling it after base.Save would leave those
			// values out.
			Control.UpdateSettings();

			base.Save();
		}

		#endregion
	}
}
