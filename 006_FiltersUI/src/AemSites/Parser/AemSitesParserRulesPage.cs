/*
 * Defines the AemSites parser rules page, whose override returns AemSitesParserSettings filled
 * from the settings bundle for the current file type configuration.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.Parser;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AemSites.Parser
{
    public class AemSitesParserRulesPage : ParserRulesPage
    {
        public AemSitesParserRulesPage()
        {
            Id = "AemSites_ParserSettings";
            Name = StringResources.ParserSettingsPage_Name;
            HelpTopic = "Generic_XML_Parser_Rules_Settings";
        }

        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            var settings = new AemSitesParserSettings();
            // Loading is skipped when either the bundle or the configuration id is null, which
            // leaves the default parser rules.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
