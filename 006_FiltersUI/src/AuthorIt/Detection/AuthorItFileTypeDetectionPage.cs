/*
 * Defines the AuthorIt detection settings page; its Id carries the "AuthorIt_2_" prefix shared by
 * the AuthorIt pages here, and its override returns loaded AuthorItFileTypeDetectionSettings.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.Detection;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AuthorIt.Detection
{
    public class AuthorItFileTypeDetectionPage : DetectionSettingsPage
    {
        public AuthorItFileTypeDetectionPage()
        {
            Id = "AuthorIt_2_FileTypeDetectionSettings";
            Name = StringResources.DetectionSettingsPage_Name;
            HelpTopic = "XML_File_Detection";
        }

        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            var settings = new AuthorItFileTypeDetectionSettings();
            // Both the bundle and the configuration id must be non-null before loading; otherwise
            // the defaults are returned.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
