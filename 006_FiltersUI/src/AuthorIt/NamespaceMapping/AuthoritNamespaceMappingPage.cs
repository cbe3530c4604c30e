/*
 * Defines the AuthorIt namespace mapping page, whose override returns AuthorItNamespaceSettings
 * loaded from the settings bundle for the current file type configuration.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.NamespaceMapping;
using Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AuthorIt.NamespaceMapping
{
    public class AuthoritNamespaceMappingPage : NamespaceMappingPage
    {
        public AuthoritNamespaceMappingPage()
        {
            Id = "AuthorIt_2_NamespaceMapping";
            Name = StringResources.WizardCreateNew_NamespaceMappingName;
            HelpTopic = "TRNamespaces";
        }

        protected override XmlNamespaceSettings CreateAndInitializeSettings()
        {
            var settings = new AuthorItNamespaceSettings();
            // Loading needs both values; a null bundle or configuration id leaves the namespace
            // settings at their defaults.
            if ((SettingsBundle != null) && (FileTypeConfigurationId != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
