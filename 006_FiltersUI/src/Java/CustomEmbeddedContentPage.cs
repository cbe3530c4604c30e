/*
 * Embedded content settings page for Java resource files. It overrides settings creation to build
 * an EmbeddedContentProcessorSettings object, which it returns as EmbeddedContentRegexSettings.
 */
using Garletor.FileTypeSupport.Filters.JavaResource;
using Garletor.FileTypeSupport.Filters.Processors;
using Filters.UI.Common.Processors.WinUI;

namespace Filters.UI.Java
{
	public class CustomEmbeddedContentPage : EmbeddedContentSettingsPage
	{
		public CustomEmbeddedContentPage() : base()
		{
			Id = "JavaResourceFilter_CustomEmbeddedContentSettings";
			Name = StringResources.EmbeddedContentProcessor_Name;
			HelpTopic = "TRJavaResourceFilter_CustomEmbeddedContent";		
		}

		protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
		{
			// We need a EmbeddedContentProcessorSettings, because for some reason we have a separate derived class for Java
			var settings = new EmbeddedContentProcessorSettings();
			// Without a bundle the new settings keep their constructor defaults; with one, they
			// are filled for this page's file type configuration.
			if (this.SettingsBundle != null)
			{ 
				settings.PopulateFromSettingsBundle(this.SettingsBundle, this.FileTypeConfigurationId);
			}
			// A new object is returned on each call, so callers do not share an instance.
			return settings;
		}
	}
}
