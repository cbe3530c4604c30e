/*
 * Hosts the comments and delimiters control as a filter settings page. After the base class resets
 * or refreshes the settings, it calls UpdateUI so the control shows the current values.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.JavaResource;

namespace Filters.UI.Java
{
	public class CommentsAndDelimitersPage : AbstractFilterSettingsPage<CommentsAndDelimitersControl, CommentsAndDelimitersSettings>
	{
		public CommentsAndDelimitersPage()
			: base()
		{
			Id = "JavaResourceFilter_CommentsAndDelimitersSettings";
			Name = StringResources.JavaResourceFilter_CommentsAndDelimitersSettings_Name;
			HelpTopic = "TRJavaResourceFilter_CommentsAndDelimiters";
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
