/*
 * Gives the XHTML filter its namespace-mapping page by subclassing the XML one. It sets the id,
 * name and help topic, and it creates an XHTML namespace-settings object, filled from the bundle
 * when possible.
 */
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Xhtml.Settings;

namespace Filters.UI.Xhtml.NamespaceMapping
{
    public class XhtmlNamespaceMappingPage : Xml2.NamespaceMapping.NamespaceMappingPage
    {
        public XhtmlNamespaceMappingPage()
        {
            Id = "Xhtml_2_NamespaceMapping";
            Name = StringResources.WizardCreateNew_NamespaceMappingName;
            HelpTopic = "TRNamespaces";
        }

        protected override XmlNamespaceSettings CreateAndInitializeSettings()
        {
            var settings = new XhtmlNamespaceSettings();

            // Both the bundle and the configuration id must be non-null for stored mappings to
            // load. Otherwise the defaults stand.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
