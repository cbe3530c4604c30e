/*
 * Settings page for regex-based embedded content in XLIFF files. It sets its page id and display
 * name, and builds an XliffEmbeddedContentRegexSettings that is filled from the settings bundle
 * for the current file type configuration only when a bundle is present.
 */
using Filters.UI.Common.Processors.WinUI;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Filters.UI.Xliff
{
	internal class CustomXliffEmbeddedContentPage : EmbeddedContentSettingsPage
	{
		public CustomXliffEmbeddedContentPage() : base()
		{
			Id = "Xliff_RegexEmbeddedContentSettings";  
			Name = StringResources.EmbeddedContentProcessor_Name;					
		}

		protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
		{			
			var embeddedContentSettings = new XliffEmbeddedContentRegexSettings();			

			if (SettingsBundle != null)
			{				
				embeddedContentSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return embeddedContentSettings;
		}
	}
}
