/*
 * Defines the AemSites embedded content page, which supplies three settings objects: embedded
 * content settings loaded from the bundle, and parser and regex settings that are created fresh.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AemSites.EmbeddedContent
{
    public class AemSitesEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
    {
        public AemSitesEmbeddedContentSettingsPage()
        {
            Id = "AemSites_EmbeddedContentProcessorSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "Json_EmbeddedContent";
        }

        protected override EmbeddedContentProcessingSettings CreateAndInitializeSettings()
        {
            var settings = new AemSitesEmbeddedContentSettings();
            // Without both a bundle and a configuration id, the settings keep their constructor
            // defaults.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }

        protected override XmlParserSettings IntitializeParserSettings()
        {
            // A new instance is returned on each call and is not populated from the bundle, so it
            // carries only AemSitesParserSettings defaults.
            return new AemSitesParserSettings();
        }

        protected override EmbeddedContentRegexSettings InitializeRegexProcessorSettings()
        {
            // Uses the shared EmbeddedContentRegexSettings type rather than a format-specific
            // subclass.
            return new EmbeddedContentRegexSettings();
        }
    }
}
