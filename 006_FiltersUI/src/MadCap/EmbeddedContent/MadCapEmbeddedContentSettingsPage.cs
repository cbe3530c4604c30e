/*
 * MadCap variant of the embedded-content settings page that keeps the base page's behaviour. It
 * only sets its own identity and help topic and supplies MadCapParserSettings as its parser
 * settings.
 */
using Filters.UI.Xml2.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Xml.MadCap.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.MadCap.EmbeddedContent
{
    public class MadCapEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
    {
        public MadCapEmbeddedContentSettingsPage()
        {
            Id = "MadCap_2_EmbedddedContentProcessor";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "Json_EmbeddedContent";
        }

        protected override XmlParserSettings IntitializeParserSettings()
        {
            return new MadCapParserSettings();
        }
    }
}
