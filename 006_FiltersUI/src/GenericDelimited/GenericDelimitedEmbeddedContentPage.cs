/*
 * Supplies the embedded-content settings page for delimited files, under its own id and the
 * processor's display name.
 */
using Filters.UI.Common.Processors.WinUI.SimplifiedEmbeddedContentSettingsPage;
using Garletor.FileTypeSupport.Filters.GenericDelimited;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.GenericDelimited
{
    class GenericDelimitedEmbeddedContentPage : SimplifiedEmbeddedContentSettingsPage
    {
        public GenericDelimitedEmbeddedContentPage()
        {
            Id = "GenericDelimited_RegexEmbeddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
        }

        /// <summary>
        /// Builds delimited-file regex settings. When a SettingsBundle is present, they are filled
        /// from it for FileTypeConfigurationId; otherwise the new object's defaults are returned.
        /// The cast reaches PopulateFromSettingsBundle through FileTypeSettingsBase.
        /// </summary>
        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings = new GenericDelimitedEmbeddedContentRegexSettings();
            if (SettingsBundle != null)
            {
                ((Garletor.FileTypeSupport.Framework.Core.Settings.FileTypeSettingsBase)settings).PopulateFromSettingsBundle(SettingsBundle,
                                           FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
