/*
 * Specializes the XML embedded-content page for XHTML by returning an XHTML parser-settings object
 * from the base class's parser-settings hook. It also sets the page's id, name and help topic.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Filters.UI.Xhtml.EmbeddedContent
{
    public class XhtmlEmbeddedContentSettingsPage : Xml2.EmbeddedContent.EmbeddedContentSettingsPage
    {
        public XhtmlEmbeddedContentSettingsPage()
        {
            Id = "Xhtml_2_EmbedddedContentProcessor";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "Json_EmbeddedContent";
        }

        protected override XmlParserSettings IntitializeParserSettings()
        {
            // A fresh object. Nothing is read from the settings bundle in this method.
            return new XhtmlParserSettings();
        }
    }
}
