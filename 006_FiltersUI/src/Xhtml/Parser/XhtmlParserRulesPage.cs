/*
 * Adapts the XML parser-rules page to XHTML through two hooks. One builds XHTML parser settings,
 * populated from the bundle when possible. The other supplies a fresh XHTML namespace-settings
 * object.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Filters.UI.Xhtml.Parser
{
    public class XhtmlParserRulesPage : Xml2.Parser.ParserRulesPage
    {
        public XhtmlParserRulesPage()
        {
            Id = "Xhtml_2_ParserSettings";
            Name = StringResources.ParserSettingsPage_Name;
            HelpTopic = "Generic_XML_Parser_Rules_Settings";
        }

        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            var settings = new XhtmlParserSettings();

            // Loading requires both the bundle and the configuration id. If either is null, the
            // page edits default parser rules.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }

        protected override XmlNamespaceSettings InitializeNamespaceSettings()
        {
            // Returned new and unpopulated. This method does not consult the bundle.
            return new XhtmlNamespaceSettings();
        }
    }
}
