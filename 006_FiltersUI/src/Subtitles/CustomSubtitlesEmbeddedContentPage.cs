/*
 * Supplies the subtitles filter's embedded-content settings page: the constructor gives it a fixed
 * id and a localized name, and CreateAndInitializeSettings builds the regex settings object that
 * the base page edits, loading stored values from the current settings bundle when one is
 * attached.
 */
using Filters.UI.Common.Processors.WinUI;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;

namespace Filters.UI.Subtitles
{
    class CustomSubtitlesEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        public CustomSubtitlesEmbeddedContentPage()
        {
            Id = "SubtitlesRegexEmbeddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
        }

        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            SubtitlesEmbeddedContentRegexSettings settings = new SubtitlesEmbeddedContentRegexSettings();

            // Only the bundle is checked here. FileTypeConfigurationId is passed on as it is.
            // Without a bundle, the page edits a fresh object that holds its constructor defaults.
            if (SettingsBundle != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
