using Filters.UI.Xml2.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.DocBook.EmbeddedContent
{
  public class DocBookEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
  {
    public DocBookEmbeddedContentSettingsPage()
    {
      Id = "DocBook_2_EmbedddedContentProcessor";
      Name = StringResources.EmbeddedContentProcessor_Name;
      HelpTopic = "Json_EmbeddedContent";
    }

    /// <summary>
    /// This will be used to transfer some default values which are
    /// not configurable in settings page into the defaults settings. 
    /// </summary>
    /// <returns></returns>
    protected override XmlParserSettings IntitializeParserSettings()
    {
      // A fresh DocBook parser settings object supplies the DocBook defaults that this page does
      // not expose.
      return new DocBookParserSettings();
    }
  }
}
