/*
 * Defines the settings page for regex-based embedded content in PowerPoint files, fixing its id,
 * display name and help topic, and building its settings from the page's settings bundle.
 */
using Filters.UI.Common.Processors.WinUI;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.MSOffice.PowerPoint
{
    internal class CustomPowerPointRegexEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        public CustomPowerPointRegexEmbeddedContentPage()
        {
            Id = "PptxRegexEmbeddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "PptxRegexEmbeddedContentSettings_Description";
        }

        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings = new EmbeddedContentRegexSettings();
            // With no bundle, the new settings are returned without being populated.
            if (SettingsBundle != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
