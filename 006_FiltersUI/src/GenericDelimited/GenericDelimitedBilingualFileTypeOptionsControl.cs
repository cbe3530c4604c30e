/*
 * Binds a GeneralSettings object to an options panel for delimited bilingual files. Assigning
 * Settings stores the object and copies its values into the controls. ValidateInput checks the
 * column numbers, and UpdateSettings copies the controls back into the same object. UpdateUI keeps
 * dependent controls enabled only while the option that governs them is on, and runs after each
 * load and on some checkbox and radio changes. Every method reads or writes the shared _settings
 * field, so Settings must be assigned before LoadSettings, UpdateSettings or the
 * files-not-matching handler runs.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.GenericDelimited;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.GenericDelimited
{
    public partial class GenericDelimitedBilingualFileTypeOptionsControl : UserControl, IFileTypeSettingsAware<GeneralSettings>
    {
        public GenericDelimitedBilingualFileTypeOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Comment-column options are usable only while comment extraction is checked, and the
        /// custom delimiter box only while Other is selected. For example, unchecking extraction
        /// disables both comment controls but keeps their values, which UpdateSettings still saves.
        /// </summary>
        private void UpdateUI()
        {
            if (checkBoxExtractComments.Checked)
            {
                checkBoxCommentExist.Enabled = true;
                numericUpDownCommentCol.Enabled = true;
            }
            else
            {
                checkBoxCommentExist.Enabled = false;
                numericUpDownCommentCol.Enabled = false;
            }

            textBoxOtherDelim.Enabled = radioButtonOther.Checked ? true : false;
        }

        public void LoadSettings()
        {
            // Any DelimiterType other than TAB, COMMA or OTHER falls to the default branch and
            // shows as Comma.
            switch (_settings.DelimiterType)
            {
                case DelimiterType.TAB:
                    radioButtonTab.Checked = true;
                    break;
                case DelimiterType.COMMA:
                    radioButtonComma.Checked = true;
                    break;
                case DelimiterType.OTHER:
                    radioButtonOther.Checked = true;
                    break;
                default:
                    radioButtonComma.Checked = true;
                    break;
            }
            // The custom delimiter text is loaded whatever the delimiter type, so choosing Other
            // later shows the stored value.
            textBoxOtherDelim.Text = _settings.OtherDelimiter;
            checkBoxFirstColHead.Checked = _settings.ExcludeFirstLine;
            checkBoxLinesWithoutDelimiter.Checked = _settings.ExcludeLinesWithoutDelimiter;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // a stored source or target column of 0 fails here, since both boxes have Minimum 1.
            numericUpDownSourceCol.Value = _settings.SourceColumn;
            numericUpDownTranslCol.Value = _settings.TargetColumn;
            numericUpDownCommentCol.Value = _settings.CommentColumn;
            checkBoxExtractComments.Checked = _settings.ExtractComments;
            checkBoxCommentExist.Checked = _settings.ExcludeLinesWithoutComments;
            lockExistingTransCheckBox.Checked = _settings.LockExistingTranslations;
            confirmExistingTransCheckBox.Checked = _settings.ConfirmExistingTranslations;
            filesNotMatchingCheckBox.Checked = _settings.FileNotMatchingFormattingRequirements;
            // This call is made explicitly because setting Checked to its current value raises no
            // CheckedChanged, and the enabled states would otherwise stay stale.
            UpdateUI();
        }

        public bool ValidateInput()
        {
            int sourceCol, translCol;
            bool inputValid = true;
            // The && short-circuits, so if the source text does not parse as an integer, the
            // target text is never parsed.
            inputValid = inputValid && int.TryParse(numericUpDownSourceCol.Text, out sourceCol);
            inputValid = inputValid && int.TryParse(numericUpDownTranslCol.Text, out translCol);

            if (inputValid)
            {
                // Both columns must be 1 or more. For example, source 0 with target 2 fails, shows
                // the message once and returns false.
                if (numericUpDownSourceCol.Value < 1)
                {
                    inputValid = false;
                }
                if (numericUpDownTranslCol.Value < 1)
                {
                    inputValid = false;
                }
            }

            if (!inputValid)
            {
                MessageBox.Show(StringResources.GenericDelimited_MessageValidationFailure,
                                StringResources.MessageValidationFailureTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        public void UpdateSettings()
        {
            // Radio buttons in one container are mutually exclusive, so at most one branch
            // assigns; if none is checked, DelimiterType keeps its earlier value.
            if (radioButtonTab.Checked)
            {
                _settings.DelimiterType = DelimiterType.TAB;
            }
            if (radioButtonComma.Checked)
            {
                _settings.DelimiterType = DelimiterType.COMMA;
            }
            if (radioButtonOther.Checked)
            {
                _settings.DelimiterType = DelimiterType.OTHER;
            }
            _settings.OtherDelimiter = textBoxOtherDelim.Text;
            _settings.ExcludeFirstLine = checkBoxFirstColHead.Checked;
            _settings.ExcludeLinesWithoutDelimiter = checkBoxLinesWithoutDelimiter.Checked;
            // The decimal Value is cast to int, dropping any fraction.
            _settings.SourceColumn = (int)numericUpDownSourceCol.Value;
            _settings.TargetColumn = (int)numericUpDownTranslCol.Value;
            _settings.CommentColumn = (int)numericUpDownCommentCol.Value;
            _settings.ExtractComments = checkBoxExtractComments.Checked;
            _settings.ExcludeLinesWithoutComments = checkBoxCommentExist.Checked;
            _settings.LockExistingTranslations = lockExistingTransCheckBox.Checked;
            _settings.ConfirmExistingTranslations = confirmExistingTransCheckBox.Checked;
            _settings.FileNotMatchingFormattingRequirements = filesNotMatchingCheckBox.Checked;
        }

        private void checkBoxCommentExist_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void checkBoxExtractComments_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void checkBoxExtractComments_CheckedChanged_1(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void checkBoxExcludeNumberCol_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Unlike the other options, this one is written to the settings at once, not only in
        /// UpdateSettings. It also fires when LoadSettings changes the box, which writes back the
        /// value just loaded.
        /// </summary>
        private void filesNotMatchingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.FileNotMatchingFormattingRequirements = filesNotMatchingCheckBox.Checked;
        }

        /// <summary>
        /// Assigning a settings object fills the controls from it at once. The getter returns that
        /// same object, which UpdateSettings and the files-not-matching handler modify.
        /// </summary>
        public GeneralSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                LoadSettings();
            }
        }

        private GeneralSettings _settings;
    }
}
