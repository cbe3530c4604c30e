/*
 * MadCap variant of the XML validation settings page that sets its identity and help topic and
 * creates MadCapValidationSettings for the base page.
 */
using Garletor.FileTypeSupport.Filters.Xml.MadCap.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MadCap.Validation
{
    public class MadCapValidationSettingsPage :
        Xml2.Validation.ValidationSettingsPage
    {
        public MadCapValidationSettingsPage()
        {
            Id = "MadCap_2_ValidationSettings";
            Name = StringResources.Xml_2_ValidationSettings_Name;
            HelpTopic = "XML_validation";
        }

        protected override ValidationSettings CreateAndInitializeSettings()
        {
            var newSettings = new MadCapValidationSettings();
            // The settings are populated only when both the bundle and the configuration id are
            // available; otherwise they are returned as constructed.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                newSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return newSettings;
        }
    }
}
