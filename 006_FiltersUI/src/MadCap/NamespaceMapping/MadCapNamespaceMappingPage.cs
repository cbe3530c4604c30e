/*
 * MadCap variant of the namespace-mapping page that sets its identity and help topic and creates
 * MadCapNamespaceSettings for the base page to edit.
 */
using Filters.UI.Xml2.NamespaceMapping;
using Garletor.FileTypeSupport.Filters.Xml.MadCap.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MadCap.NamespaceMapping
{
    public class MadCapNamespaceMappingPage : NamespaceMappingPage
    {
        public MadCapNamespaceMappingPage()
        {
            Id = "MadCap_2_NamespaceMapping";
            Name = StringResources.WizardCreateNew_NamespaceMappingName;
            HelpTopic = "TRNamespaces";
        }

        protected override XmlNamespaceSettings CreateAndInitializeSettings()
        {
            var newSettings = new MadCapNamespaceSettings();
            // Without a bundle or a configuration id the new settings are returned unpopulated, so
            // the caller still gets an object rather than null.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                newSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return newSettings;
        }
    }
}
