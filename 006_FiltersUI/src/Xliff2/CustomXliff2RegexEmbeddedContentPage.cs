/*
 * Embedded-content settings page for Xliff 2 that supplies its own regex settings type.
 */
using Filters.UI.Common.Processors.WinUI;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xliff2
{
    internal class CustomXliff2RegexEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        public CustomXliff2RegexEmbeddedContentPage()
        {
            Id = "Xliff2_RegexEmbeddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
        }

        /// <summary>
        /// Creates an XliffEmbeddedContentRegexSettings. When a settings bundle is present, it
        /// fills the object from that bundle for the current configuration id. With no bundle, the
        /// new object is returned as constructed.
        /// </summary>
        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings = new XliffEmbeddedContentRegexSettings();
	
            if (SettingsBundle != null)
            {
                ((FileTypeSettingsBase)settings).PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
