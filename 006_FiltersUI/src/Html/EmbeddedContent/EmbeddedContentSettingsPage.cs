using Filters.UI.Common.Shared;
using Filters.UI.Html.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.Html.EmbeddedContent
{
    /// <summary>
    /// Page for the HTML embedded content settings. Its control also needs the configuration's parser rules (the
    /// rules offered for embedded content) and the regex processor's settings, which the page loads from the bundle
    /// and saves with its own.
    /// </summary>
    public class EmbeddedContentSettingsPage : AbstractFilterSettingsPage<EmbeddedContentSettingsControl, EmbeddedContentSettings>
    {
        private readonly EmbeddedContentRegexSettings _regexSettings = new EmbeddedContentRegexSettings();

        public EmbeddedContentSettingsPage()
        {
            Id = "Html_EmbeddedContentSettings";
            Name = StringResources.EmbeddedContentProcessor_Name;
            HelpTopic = "HTML_EmbeddedContent";
        }

        protected override EmbeddedContentSettingsControl CreateAndInitializeControl()
        {
            var parserSettings = new HtmlParserSettings();
            if (SettingsBundle != null)
            {
                parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
                _regexSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            if (parserSettings.Elements.Count == 0)
            {
                // The parser rules page shows the predefined rules then; they are offered here too.
                HtmlParserSettingsPage.PopulateDefaults(parserSettings, FileTypeConfigurationId);
            }

            var control = new EmbeddedContentSettingsControl
            {
                Settings = Settings,
                SettingsBundle = SettingsBundle,
                ParserSettings = parserSettings,
                RegexSettings = _regexSettings,
                SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds
            };
            control.UpdateUI();
            return control;
        }

        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
            if (SettingsBundle != null)
            {
                _regexSettings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            if (SettingsBundle != null)
            {
                _regexSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            Control.UpdateUI();
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            _regexSettings.ResetToDefaults();
            Control.UpdateUI();
        }
    }
}
