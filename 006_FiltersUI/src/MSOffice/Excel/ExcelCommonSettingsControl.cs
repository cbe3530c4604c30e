/*
 * Binds a CommonSettings object to a panel of check boxes and a document-properties drop-down, in
 * both directions. Assigning Settings pushes its values into the controls through UpdateUI. From
 * then on, each control's handler writes its new state straight back to that same object, so edits
 * take effect with no separate save step. Settings therefore has to be assigned before any control
 * can change.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System;
using System.Windows.Forms;

namespace Filters.UI.MSOffice.Excel
{
    public partial class ExcelCommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        /// <summary>
        /// Held by reference, not copied. Every handler changes this instance, so the caller sees
        /// edits at once.
        /// </summary>
        private CommonSettings _settings;

        public ExcelCommonSettingsControl()
        {
            InitializeComponent();
            // Items must exist before any UpdateUI call, because UpdateUI selects an item by
            // index.
            LoadComponents();
        }

        /// <summary>
        /// Public so the owning page can re-sync after it changes the settings in place. Setting
        /// Checked or SelectedIndex here can raise the change handlers, but they write the same
        /// values back, so the settings end up unchanged.
        /// </summary>
        public void UpdateUI()
        {
            cb_HeadersFooters.Checked = _settings.ProcessHeadersAndFooters;
            cb_HiddenContent.Checked = _settings.ProcessHiddenContent;
            cb_ExtractSheetNames.Checked = _settings.ExtractSheetNames;
            cb_ExtractCommentsForTranslation.Checked = _settings.ExtractCommentsForTranslation;
            cb_ProcessSpecialCharacterAsTag.Checked = _settings.ProcessSpecialCharacterAsTag;
            cb_SkipCharacterSpacingAndKerning.Checked = _settings.SkipCharacterSpacingAndKerning;
            cb_ExtractAltText.Checked = _settings.ExtractAlternativeText;
            cb_ExtractHyperlinks.Checked = _settings.ExtractHyperlinks;
            cb_extractOptionalHyphens.Checked = _settings.ExtractOptionalHyphens;
            // Maps the enum to a list position. For example, Description gives 2, the third item
            // added in LoadComponents.
            cbExtractDocProperties.SelectedIndex = GetMultiSelectionPropertyIndex(_settings.ExtractDocumentProperties);
            cb_ExtractNumericContent.Checked = _settings.ExtractNumericContent;
            cb_RetainStudioComments.Checked = _settings.WriteStudioCommentsToTarget;
            cb_ReadContentByColumn.Checked = _settings.ReadContentByColumn;
            cb_DataValidation.Checked = _settings.ProcessDataValidation;
        }

        /// <summary>
        /// The order here defines the indexes that GetMultiSelectionPropertyIndex returns: None 0,
        /// Author 1, Description 2, All 3. Reordering one without the other selects the wrong
        /// option.
        /// </summary>
        private void LoadComponents()
        {
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.None));
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Author));
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Description));
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.All));
        }

        public CommonSettings Settings
        {
            get { return _settings; }
            set
            {
                // The field is stored before UpdateUI because UpdateUI reads it, and any handlers
                // it triggers write to this new object.
                _settings = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Each handler copies one control's state into its matching settings property. These pairs
        /// mirror UpdateUI, which reads the same properties back.
        /// </summary>
        private void cb_HiddenContent_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessHiddenContent = cb_HiddenContent.Checked;
        }

        private void cb_ExtractSheetNames_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractSheetNames = cb_ExtractSheetNames.Checked;
        }

        private void cb_HeadersFooters_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessHeadersAndFooters = cb_HeadersFooters.Checked;
        }

        private void cb_ProcessSpecialCharacterAsTag_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessSpecialCharacterAsTag = cb_ProcessSpecialCharacterAsTag.Checked;
        }

        private void cb_SkipCharacterSpacingAndKerning_CheckedChanged(object sender, EventArgs e)
        {
            _settings.SkipCharacterSpacingAndKerning = cb_SkipCharacterSpacingAndKerning.Checked;
        }

        private void cb_ExtractAltText_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractAlternativeText = cb_ExtractAltText.Checked;
        }

        private void cb_ExtractHyperlinks_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHyperlinks = cb_ExtractHyperlinks.Checked;
        }

        private void cb_ExtractCommentsForTranslation_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractCommentsForTranslation = cb_ExtractCommentsForTranslation.Checked;
        }

        private void cb_extractOptionalHyphens_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractOptionalHyphens = cb_extractOptionalHyphens.Checked;
        }

        /// <summary>
        /// Must stay in step with LoadComponents. Any value other than the four listed throws
        /// ArgumentException, which propagates out of UpdateUI and the Settings setter.
        /// </summary>
        private static int GetMultiSelectionPropertyIndex(ExtractDocumentPropertiesOptions value)
        {
            switch (value)
            {
                case ExtractDocumentPropertiesOptions.None:
                    return 0;
                case ExtractDocumentPropertiesOptions.Author:
                    return 1;
                case ExtractDocumentPropertiesOptions.Description:
                    return 2;
                case ExtractDocumentPropertiesOptions.All:
                    return 3;
                default:
                    throw new ArgumentException(@"Invalid case");
            }
        }

        private void cbDocProperties_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reads the option from the wrapper item rather than from the index, so this direction
            // does not depend on the mapping above.
            _settings.ExtractDocumentProperties = ((DocumentProperties)cbExtractDocProperties.SelectedItem).SelectedPropertyOptions;
        }

        private void cb_ExtractNumericContent_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractNumericContent = cb_ExtractNumericContent.Checked;
        }

        private void cb_retainStudioComments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WriteStudioCommentsToTarget = cb_RetainStudioComments.Checked;
        }

        private void cb_ReadContentByColumn_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ReadContentByColumn = cb_ReadContentByColumn.Checked;
        }

        private void cb_dataValidation_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessDataValidation = cb_DataValidation.Checked;
        }
    }
}
