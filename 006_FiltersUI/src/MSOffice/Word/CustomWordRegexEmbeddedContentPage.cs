/*
 * Word embedded-content settings page registered under its own Id; it builds regex
 * embedded-content settings and fills them from the current settings bundle for this file type
 * configuration.
 */
using Filters.UI.Common.Processors.WinUI;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MSOffice.Word
{
    class CustomWordRegexEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        public CustomWordRegexEmbeddedContentPage()
        {
            Id = "DocxRegexEmbeddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
        }

        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings = new EmbeddedContentRegexSettings();
            // Without a bundle the settings keep their constructor defaults.
            if (SettingsBundle != null)
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            return settings;
        }
    }
}
