namespace Filters.UI.Common.Processors.WinUI.SimplifiedEmbeddedContentSettingsPage
{
	/// <summary>
	/// The regex embedded content page without document structures, for file types whose content
	/// has none (e.g. delimited text): the processor runs on all text.
	/// </summary>
	public abstract class SimplifiedEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
	{
		protected SimplifiedEmbeddedContentSettingsPage()
		{
			Id = "SimplifiedRegexEmbeddedContentSettings";
		}

		protected override EmbeddedContentSettingsControl CreateAndInitializeControl()
		{
			var control = base.CreateAndInitializeControl();
			control.StructureInfoVisible = false;
			return control;
		}
	}
}
