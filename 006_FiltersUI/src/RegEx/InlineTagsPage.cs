using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	/// <summary>
	/// The settings page contains the inline tag settings of the regular expression filter.
	/// </summary>
	public class InlineTagsPage : AbstractFilterSettingsPage<InlineTagsControl, InlineTagsSettings>
	{

		#region Construction.

		/// <summary>
		/// The only constructor for the page.
		/// </summary>
		public InlineTagsPage()
		{
			Id = "Regex_InlineTags";
			Name = StringResources.InlineTags_Name;
			HelpTopic = "RegEx_Inline_Patterns";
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
			// There is no Save override here: every add, edit and removal in the control already
			// calls UpdateSettings, so the settings match the list when the base page saves.
			base.Refresh();
			//  update the UI
			Control.UpdateControl();
		}

		#endregion
	}
}
