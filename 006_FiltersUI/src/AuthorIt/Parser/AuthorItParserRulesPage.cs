/*
 * Defines the AuthorIt parser rules page, which returns AuthorItParserSettings loaded from the
 * bundle and also supplies AuthorItNamespaceSettings through InitializeNamespaceSettings.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.Parser;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AuthorIt.Parser
{
    public class AuthorItParserRulesPage : ParserRulesPage
    {
        public AuthorItParserRulesPage()
        {
            Id = "AuthorIt_2_ParserSettings";
            Name = StringResources.ParserSettingsPage_Name;
            HelpTopic = "Generic_XML_Parser_Rules_Settings";
        }

        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            var settings = new AuthorItParserSettings();
            // Loading is skipped when either the bundle or the configuration id is null, which
            // leaves the default parser rules.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }

        protected override XmlNamespaceSettings InitializeNamespaceSettings()
        {
            // The instance is created new and not loaded from the bundle, so only
            // AuthorItNamespaceSettings defaults are supplied.
            return new AuthorItNamespaceSettings();
        }
    }
}
