/*
 * A RESX parser rules page built on the shared XML parser rules page. It sets the page id, name
 * and help topic, and creates RESX parser settings through the override below.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Filters.UI.Common.Shared;
using Filters.UI.XmlShared.Controls;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Settings;
using Filters.UI.Xml2.Parser;


namespace Filters.UI.Resx.Parser
{
    public class ResxParserRulesPage : ParserRulesPage
    {
        public ResxParserRulesPage() : base()
        {
            this.Id = "Resx_2_ParserSettings";
            this.Name = StringResources.ParserSettingsPage_Name;
            this.HelpTopic = "Generic_XML_Parser_Rules_Settings";
        }

        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            ResxParserSettings parserSettings = new ResxParserSettings();

            // Values are read only when both the bundle and the configuration id are set.
            // Otherwise the new object keeps its constructed values.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return parserSettings;
        }
    }
}
