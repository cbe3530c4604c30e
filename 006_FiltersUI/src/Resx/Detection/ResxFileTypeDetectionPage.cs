/*
 * A RESX detection settings page that sets the page id, name and help topic and overrides the
 * settings factory to create RESX detection settings. Those settings are filled from the settings
 * bundle for the current file type configuration.
 */
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml;
using Garletor.FileTypeSupport.Filters.Xml.Resx.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Filters.UI.Common.Shared;
using Filters.UI.XmlShared.Controls;
using Filters.UI.Xml2.Detection;

namespace Filters.UI.Resx.Detection
{
    public class ResxFileTypeDetectionPage : DetectionSettingsPage
    {
        public ResxFileTypeDetectionPage() : base()
        {
            this.Id = "Resx_2_FileTypeDetectionSettings";
            this.Name = StringResources.DetectionSettingsPage_Name;
            this.HelpTopic = "XML_File_Detection";
        } 
        
        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            ResxFileTypeDetectionSettings fileTypeDetectionSettings = new ResxFileTypeDetectionSettings();

            // If either the bundle or the configuration id is null, the settings are returned with
            // their constructed values rather than failing.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                fileTypeDetectionSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return fileTypeDetectionSettings;
        }
    }
}
