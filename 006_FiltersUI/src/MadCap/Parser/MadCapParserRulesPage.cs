/*
 * MadCap variant of the XML parser rules page. It sets its identity and help topic and supplies
 * MadCap-specific parser and namespace settings objects to the base page.
 */
using Garletor.FileTypeSupport.Filters.Xml.MadCap.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MadCap.Parser
{
    public class MadCapParserRulesPage : Xml2.Parser.ParserRulesPage
    {
        public MadCapParserRulesPage()
        {
            Id = "MadCap_2_ParserSettings";
            Name = StringResources.ParserSettingsPage_Name;
            HelpTopic = "Generic_XML_Parser_Rules_Settings";
        }

        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            var newSettings = new MadCapParserSettings();
            // The settings are populated from the bundle only when both the bundle and the
            // configuration id are set; otherwise they are returned as constructed.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                newSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return newSettings;
        }

        protected override XmlNamespaceSettings InitializeNamespaceSettings()
        {
            return new MadCapNamespaceSettings();
        }
    }
}
