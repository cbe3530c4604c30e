/*
 * Settings page that hosts WhitespaceSettingsControl for Xliff whitespace handling and keeps its
 * radio buttons in step with the settings object.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Filters.UI.Xliff
{
    public class WhitespaceSettingsPage : AbstractFilterSettingsPage<WhitespaceSettingsControl, WhitespaceSettings>
    {
        public WhitespaceSettingsPage()
        {
            Id = "Xliff_WhitespaceSettings";
            Name = StringResources.WhitespaceSettingsPage_Name;
            HelpTopic = "XML_Whitespace_handling";
        }

        #region IFileTypeSettingsPageUI Members

        /// <summary>
        /// Runs after the base reset, so the buttons show the reset values.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }

        /// <summary>
        /// Copies the checked button into the settings before the base save runs, so the save sees
        /// the current choice.
        /// </summary>
        public override void Save()
        {
            Control.UpdateSettings();
            base.Save();
        }
        #endregion
    }
}
