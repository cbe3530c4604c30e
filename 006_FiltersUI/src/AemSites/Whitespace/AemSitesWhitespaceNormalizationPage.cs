/*
 * Defines the AemSites whitespace normalization page, whose override returns
 * AemSitesWhitespaceSettings loaded from the settings bundle.
 */
using System.Windows.Forms;
using Filters.UI.Xml2.WhitespaceNormalization;
using Garletor.FileTypeSupport.Filters.Xml.AemSites.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.AemSites.Whitespace
{
    public class AemSitesWhitespaceNormalizationPage : WhitespaceNormalizationPage
    {
        public AemSitesWhitespaceNormalizationPage()
        {
            Id = "AemSites_WhitespaceNormalization";
            Name = StringResources.WhitespaceSettingsPage_Name;
            HelpTopic = "XML_Whitespace_handling";
        }

        protected override XmlWhitespaceHandlingSettings CreateAndInitializeSettings()
        {
            var settings = new AemSitesWhitespaceSettings();

            // Only the presence of a bundle decides whether the settings are populated; with no
            // bundle, the defaults from AemSitesWhitespaceSettings are returned.
            if ((SettingsBundle != null))
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
