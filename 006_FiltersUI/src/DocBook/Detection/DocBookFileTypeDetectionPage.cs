/*
 * Supplies the DocBook file type detection page: the constructor sets its id, name and help topic,
 * and the override creates DocBookFileTypeDetectionSettings, loaded from the settings bundle when
 * possible.
 */
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Filters.UI.Xml2.Detection;

namespace Filters.UI.DocBook.Detection
{
  public class DocBookFileTypeDetectionPage : DetectionSettingsPage
  {
    public DocBookFileTypeDetectionPage()
    {
      Id = "DocBook_2_FileTypeDetectionSettings";
      Name = StringResources.DetectionSettingsPage_Name;
      HelpTopic = "XML_File_Detection";
    }

    protected override FileTypeDetectionSettings CreateAndInitializeSettings()
    {
      var settings = new DocBookFileTypeDetectionSettings();

      // Loading needs both the bundle and the configuration id; if either is null, the settings
      // keep their constructor values.
      if (SettingsBundle != null && FileTypeConfigurationId != null)
      {
        settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
      }

      return settings;
    }
  }
}
