/*
 * Reuses the generic delimited options page for tab-delimited files. It changes only the id and
 * help topic, keeps the same title resource, and creates TabDelimitedSettings in place of the
 * generic settings.
 */
using Garletor.FileTypeSupport.Filters.GenericDelimited;

namespace Filters.UI.GenericDelimited
{
    public class TabDelimitedBilingualFileTypeOptionsPage : GenericDelimitedBilingualFileTypeOptionsPage
    {
        public TabDelimitedBilingualFileTypeOptionsPage()
        {
            Id = "TabDelimited_GeneralSettings";
            Name = StringResources.GenericDelimited_GeneralSettings_Description;
            HelpTopic = "Format_TDT";
        }

        /// <summary>
        /// Without a SettingsBundle, a fresh TabDelimitedSettings is returned with its defaults;
        /// otherwise its values are read for FileTypeConfigurationId.
        /// </summary>
        protected override GeneralSettings CreateAndInitializeSettings()
        {
            var settings = new TabDelimitedSettings();
            if (SettingsBundle != null)
            {
                ((Garletor.FileTypeSupport.Framework.Core.Settings.FileTypeSettingsBase)settings).PopulateFromSettingsBundle(SettingsBundle,
                                           FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
