/*
 * Defines the AemSites detection settings page, whose override returns an
 * AemSitesFileTypeDetectionSettings instance loaded from the current settings bundle for this file
 * type configuration.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.Detection;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AemSites.Detection
{
    public class AemSitesFileTypeDetectionPage : DetectionSettingsPage
    {
        public AemSitesFileTypeDetectionPage()
        {
            Id = "AemSites_FileTypeDetectionSettings";
            Name = StringResources.DetectionSettingsPage_Name;
            HelpTopic = "XML_File_Detection";
        }

        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            var settings = new AemSitesFileTypeDetectionSettings();
            // Population needs both the bundle and the configuration id; if either is null, the
            // constructor defaults are returned unchanged.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
