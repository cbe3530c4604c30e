/*
 * Supplies the DITA validation settings page: the constructor sets its id, name and help topic,
 * and the override creates a DitaValidationSettings object, filled from the settings bundle when
 * possible.
 */
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Filters.UI.Xml2.Validation;

namespace Filters.UI.Dita.Validation
{
  public class DitaValidationSettingsPage : ValidationSettingsPage
  {
    public DitaValidationSettingsPage()
    {
      Id = "Dita_2_ValidationSettings";
      Name = StringResources.Xml_2_ValidationSettings_Name;
      HelpTopic = "XML_validation";
    }

    protected override ValidationSettings CreateAndInitializeSettings()
    {
      var settings = new DitaValidationSettings();
      // Without a bundle or configuration id, the new object is returned with its constructor's
      // values.
      if (SettingsBundle != null && FileTypeConfigurationId != null)
      {
        settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
      }
      return settings;
    }
  }
}
