/*
 * Detection settings page for template-based XML file types. Besides setting its id, name and help
 * topic, it builds FileTypeDetectionSettings and fills them from the settings bundle only when
 * both the bundle and the configuration id are set. Otherwise it returns a freshly constructed
 * instance.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Detection
{
    public class TemplateDetectionRulePage : DetectionSettingsPage
    {
        #region Constructors
        public TemplateDetectionRulePage()
        {
            Id = "TemplateXml_2_FileTypeDetectionSettings";
            Name = StringResources.DetectionSettingsPage_Name;
            HelpTopic = "XML_File_Detection";
        }

        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            var detectionSettings = new FileTypeDetectionSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                detectionSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return detectionSettings;
        }
        
        #endregion
    }

}
