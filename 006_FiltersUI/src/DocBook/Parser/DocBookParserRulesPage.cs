/*
 * Supplies the DocBook parser rules page: the constructor sets its id, name and help topic, and
 * the override creates DocBookParserSettings, loaded from the settings bundle when possible.
 */
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Filters.UI.Xml2.Parser;

namespace Filters.UI.DocBook.Parser
{
  public class DocBookParserRulesPage : ParserRulesPage
  {
    public DocBookParserRulesPage()
    {
      Id = "DocBook_2_ParserSettings";
      Name = StringResources.ParserSettingsPage_Name;
      HelpTopic = "Generic_XML_Parser_Rules_Settings";
    }

    protected override XmlParserSettings CreateAndInitializeSettings()
    {
      var returnSettings = new DocBookParserSettings();

      // If the bundle or configuration id is null, the settings are returned without loading and
      // hold their constructor values.
      if (SettingsBundle != null && FileTypeConfigurationId != null)
      {
        returnSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
      }

      return returnSettings;
    }
  }

}
