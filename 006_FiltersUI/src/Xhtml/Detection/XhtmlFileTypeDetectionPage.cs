/*
 * Gives the XHTML filter its own file-detection page on top of the generic XML one, with a fixed
 * id, a localized name, a help topic and an XHTML-specific detection settings object.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Filters.UI.Xhtml.Detection
{
    public class XhtmlFileTypeDetectionPage : Xml2.Detection.DetectionSettingsPage
    {
        public XhtmlFileTypeDetectionPage()
        {
            Id = "Xhtml_2_FileTypeDetectionSettings";
            Name = StringResources.DetectionSettingsPage_Name;
            HelpTopic = "XML_File_Detection";
        }

        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            var settings = new XhtmlFileTypeDetectionSettings();

            // Stored values are loaded only when both the bundle and the configuration id are
            // present. Otherwise the page edits the new object's defaults.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
