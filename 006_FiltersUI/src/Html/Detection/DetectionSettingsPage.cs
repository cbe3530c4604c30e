/*
 * Picks the predefined detection rules for a configuration from its HTML version, using the parser
 * page's IsHtml5 check so both pages agree on the version. It fills them in when settings are
 * first created and nothing is stored, and again on reset. Reset and refresh both redraw the
 * control afterwards, because the settings object changes underneath it.
 */
using Filters.UI.Common.Shared;
using Filters.UI.Html.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Detection;

namespace Filters.UI.Html.Detection
{
    /// <summary>
    /// Page for the HTML detection rules. A configuration with no stored rules, and a reset, get the predefined rules
    /// of its HTML version.
    /// </summary>
    public class DetectionSettingsPage : AbstractFilterSettingsPage<DetectionMechanismSettingsControl, HtmlDetectionSettings>
    {
        public DetectionSettingsPage()
        {
            Id = "Html_DetectionSettings";
            Name = StringResources.DetectionSettingsPage_Name;
            HelpTopic = "HTML_Detection";
        }

        private void PopulateDefaults()
        {
            if (HtmlParserSettingsPage.IsHtml5(FileTypeConfigurationId))
            {
                Settings.PopulateHtml5Defaults();
            }
            else
            {
                Settings.PopulateHtml4Defaults();
            }
        }

        protected override HtmlDetectionSettings CreateAndInitializeSettings()
        {
            Settings = base.CreateAndInitializeSettings();
            // Defaults are added only when both the root element names and the doc types are
            // empty; a configuration that stores either list keeps exactly what it has.
            if (Settings.RootElementNames.Count == 0 && Settings.DocTypes.Count == 0)
            {
                PopulateDefaults();
            }
            return Settings;
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // The predefined rules are added after the base reset and before the redraw, so the
            // control shows them.
            PopulateDefaults();
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
