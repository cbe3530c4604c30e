/*
 * Settings page that hosts WordCommonSettingsControl for CommonSettings and sets the page
 * identifier, name and help topic. After the base class resets or refreshes the settings, it
 * re-syncs the control.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings;

namespace Filters.UI.MSOffice.Word
{
    public class WordCommonSettingsPage : AbstractFilterSettingsPage<WordCommonSettingsControl, CommonSettings>
    {
        #region Constructors

        public WordCommonSettingsPage()
        {
            Id = "DocxCommonSettings_2";
            Name = StringResources.CommonSettingsPage_Name;
            HelpTopic = "Word_2007_2016";
        }

        #endregion

        /// <summary>
        /// UpdateControl runs after the base call, so the checkboxes show the values the reset
        /// produced.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateControl();
        }

        /// <summary>
        /// Refresh re-syncs the same way after the base refresh.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }
    }
}
