/*
 * Binds the Markdown CommonSettings to three checkboxes and two embedded-processor combo boxes.
 * UpdateUi copies the settings into the controls. The checkbox handlers write each change straight
 * back and enable or disable the matching combo box. UpdateSettings copies every control value
 * back, including the combo selections, which no handler stores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Filters.Markdown.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Markdown
{
    public partial class MarkdownCommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        public CommonSettings Settings { get; set; }
        /// <summary>
        /// Candidate file type ids for both combo boxes. They must be set before UpdateUi, which
        /// passes them to Initialize.
        /// </summary>
        public IList<string> SubContentFileTypeConfigurationIds { private get; set; }

        public MarkdownCommonSettingsControl()
        {
            InitializeComponent();
        }

        #region UI Update / Actions
        public void UpdateUi()
        {
            // A change to Checked fires the handlers below, which write the same value back to
            // Settings and set whether the matching combo box is enabled.
            checkBoxLineBreaks.Checked = Settings.ProcessLineBreakAsInlineTag;
            checkBoxCodeBlocks.Checked = Settings.TranslateCodeBlocks;
            checkBoxHtmlBlocks.Checked = Settings.TranslateHtmlBlocks;
            // Each combo box is enabled only while its checkbox is checked.
            comboBoxCodeBlocks.Initialize(SubContentFileTypeConfigurationIds, Settings.FileTypeIdForCodeBlocks);
            comboBoxCodeBlocks.Enabled = checkBoxCodeBlocks.Checked;
            comboBoxHtmlBlocks.Initialize(SubContentFileTypeConfigurationIds, Settings.FileTypeIdForHtmlBlocks);
            comboBoxHtmlBlocks.Enabled = checkBoxHtmlBlocks.Checked;
        }

        private void checkBoxLineBreaks_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ProcessLineBreakAsInlineTag = checkBoxLineBreaks.Checked;
        }

        private void checkBoxCodeBlocks_CheckedChanged(object sender, EventArgs e)
        {
            Settings.TranslateCodeBlocks = checkBoxCodeBlocks.Checked;
            comboBoxCodeBlocks.Enabled = checkBoxCodeBlocks.Checked;
        }

        private void checkBoxHtmlBlocks_CheckedChanged(object sender, EventArgs e)
        {
            Settings.TranslateHtmlBlocks = checkBoxHtmlBlocks.Checked;
            comboBoxHtmlBlocks.Enabled = checkBoxHtmlBlocks.Checked;
        }

        /// <summary>
        /// This is the only place where the selected file type ids reach Settings.
        /// </summary>
        public void UpdateSettings()
        {
            Settings.ProcessLineBreakAsInlineTag = checkBoxLineBreaks.Checked;
            Settings.TranslateCodeBlocks = checkBoxCodeBlocks.Checked;
            Settings.FileTypeIdForCodeBlocks = comboBoxCodeBlocks.SelectedFileTypeId;
            Settings.TranslateHtmlBlocks = checkBoxHtmlBlocks.Checked;
            Settings.FileTypeIdForHtmlBlocks = comboBoxHtmlBlocks.SelectedFileTypeId;
        }
        #endregion
    }
}
