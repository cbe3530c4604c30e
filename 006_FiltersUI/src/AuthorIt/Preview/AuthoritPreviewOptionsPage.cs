/*
 * Defines the AuthorIt preview options page, whose override returns AuthorItPreviewSettings loaded
 * from the settings bundle for the current file type configuration.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.Preview;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AuthorIt.Preview
{
    public class AuthoritPreviewOptionsPage : PreviewOptionsPage
    {
        public AuthoritPreviewOptionsPage()
        {
            Id = "AuthorIt_2_PreviewSettings";
            Name = StringResources.PreviewSettingsPage_Name;
            HelpTopic = "Generic_XML_Preview_Options";
        }

        protected override PreviewSettings CreateAndInitializeSettings()
        {
            var settings = new AuthorItPreviewSettings();
            // With a null bundle or configuration id, nothing is loaded and the preview defaults
            // are returned.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
