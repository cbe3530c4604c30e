/*
 * Gives the XHTML filter its validation page on top of the XML one, with a fixed id, a localized
 * name, a help topic and an XHTML validation settings object.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Filters.UI.Xhtml.Validation
{
    public class XhtmlValidationSettingsPage : Xml2.Validation.ValidationSettingsPage
    {
        public XhtmlValidationSettingsPage()
        {
            Id = "Xhtml_2_ValidationSettings";
            Name = StringResources.Xml_2_ValidationSettings_Name;
            HelpTopic = "XML_validation";
        }

        protected override ValidationSettings CreateAndInitializeSettings()
        {
            XhtmlValidationSettings settings = new XhtmlValidationSettings();

            // Stored values load only when both the bundle and the configuration id are set.
            // Otherwise the new object's defaults are edited.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
