using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.Common.Processors.WinUI
{
	/// <summary>
	/// The regex embedded content page that file types share: each file type derives its own page
	/// (with its own id where it has one), and one whose settings derive from
	/// EmbeddedContentRegexSettings overrides CreateAndInitializeSettings.
	/// </summary>
	public abstract class EmbeddedContentSettingsPage : AbstractFilterSettingsPage<EmbeddedContentSettingsControl, EmbeddedContentRegexSettings>
	{
		protected EmbeddedContentSettingsPage()
		{
			Id = "RegexEmbeddedContentSettings";
			Name = StringResources.EmbeddedContentSettingsPage_Name;
			HelpTopic = "Embedded_Content";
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
