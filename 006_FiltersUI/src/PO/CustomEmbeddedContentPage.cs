using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.PO.Settings;
using Filters.UI.Common.Processors.WinUI;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.PO
{
	/// <summary>
	/// Editor page for editing the embedded content settings
	/// </summary>
	public class CustomEmbeddedContentPage : EmbeddedContentSettingsPage
	{
		/// <summary>
		/// The only constructor for the page.
		/// </summary>
		public CustomEmbeddedContentPage()
		{
			Id = "POFilter_CustomEmbeddedContentSettings";
			Name = StringResources.EmbeddedContentProcessor_Name;
		}

		/// <summary>
		/// Ensure the embedded filter po settings are used for the embedded content settings generically stored
		/// </summary>
		/// <returns></returns>
		protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
		{
			// The processor settings are returned through their EmbeddedContentRegexSettings base,
			// so the base page edits values stored for this file type configuration.
			EmbeddedContentProcessorSettings settings = new EmbeddedContentProcessorSettings();
			// With no bundle, default-constructed settings are returned unchanged.
			if (SettingsBundle != null)
			{
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			return settings;
		}
	}
}
