using Filters.UI.Common.Shared;
using Filters.UI.Html.Constants;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;

namespace Filters.UI.Html.Parser
{
    /// <summary>
    /// Page for the HTML parser rules. A configuration with no stored rules, and a reset, get the predefined rules of
    /// its HTML version (HTML 5 for the HTML 5 file types, HTML 4 otherwise).
    /// </summary>
    public class HtmlParserSettingsPage : AbstractFilterSettingsPage<HtmlParserOptionsControl, HtmlParserSettings>
    {
        public HtmlParserSettingsPage()
        {
            Id = "Html_ParserSettings";
            Name = StringResources.ParserSettingsPage_Name;
            HelpTopic = "HTML_Parser";
        }

        internal static bool IsHtml5(string fileTypeConfigurationId) =>
            fileTypeConfigurationId == FilterTypeDefinitionConstants.Html5FilterTypeId || fileTypeConfigurationId == FilterTypeDefinitionConstants.Html5EmbeddedFilterTypeId;

        internal static void PopulateDefaults(HtmlParserSettings settings, string fileTypeConfigurationId)
        {
            if (IsHtml5(fileTypeConfigurationId))
            {
                settings.PopulateHtml5Defaults();
            }
            else
            {
                settings.PopulateHtml4Defaults();
            }
        }

        protected override HtmlParserSettings CreateAndInitializeSettings()
        {
            Settings = base.CreateAndInitializeSettings();
            if (Settings.Elements.Count == 0)
            {
                PopulateDefaults(Settings, FileTypeConfigurationId);
            }
            return Settings;
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            PopulateDefaults(Settings, FileTypeConfigurationId);
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }

        public override void Save()
        {
            // The rows are copied into the settings before the base saves them.
            Control.UpdateSettings();
            base.Save();
        }
    }
}
