/*
 * Wraps YamlParserSettingsControl as a filter settings page and forwards reset, refresh, save and
 * activation calls to it, so the control reads from and writes to the page's settings bundle.
 */
using System.Windows.Forms;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;

namespace Filters.UI.Yaml.Parser
{
    public class YamlParserSettingsPage : AbstractFilterSettingsPage<YamlParserSettingsControl, ParserSettings>
    {
        public YamlParserSettingsPage()
        {
            Id = "YamlParserSettings";
            Name = StringResources.ParserSettingsPage_Name;
            HelpTopic = "Yaml_Parser";
        }

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.ResetToDefaults();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }

        /// <summary>
        /// The control writes its values into the bundle before the base class saves.
        /// </summary>
        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }

        /// <summary>
        /// The bundle and configuration id are handed to the control before UpdateControl, which
        /// reads them.
        /// </summary>
        public override void OnActivate()
        {
            base.OnActivate();
            Control.SettingsBundle = SettingsBundle;
            Control.FileTypeConfigurationId = FileTypeConfigurationId;
            Control.UpdateControl();
        }

        public override void OnDeactivate()
        {
            Control.UpdateSettings();
            base.OnDeactivate();
        }
    }
}
