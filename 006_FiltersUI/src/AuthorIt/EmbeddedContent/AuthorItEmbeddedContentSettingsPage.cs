/*
 * Defines the AuthorIt embedded content page, which returns AuthorItEmbeddedContentSettings loaded
 * from the bundle and supplies freshly built AuthorIt parser and regex settings objects.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AuthorIt.EmbeddedContent
{
    public class AuthorItEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
    {
        public AuthorItEmbeddedContentSettingsPage()
        {
            Id = "AuthorIt_2_EmbedddedContentProcessorSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "Json_EmbeddedContent";
        }

        protected override EmbeddedContentProcessingSettings CreateAndInitializeSettings()
        {
            var settings = new AuthorItEmbeddedContentSettings();
            // If either the bundle or the configuration id is null, the constructor defaults are
            // returned.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }

        protected override XmlParserSettings IntitializeParserSettings()
        {
            // A new, unpopulated instance is created on each call, so it holds only
            // AuthorItParserSettings defaults.
            return new AuthorItParserSettings();
        }

        protected override EmbeddedContentRegexSettings InitializeRegexProcessorSettings()
        {
            // Unlike the AemSites page, this returns the format-specific
            // AuthorItRegexProcessorSettings subclass.
            return new AuthorItRegexProcessorSettings();
        }
    }
}
