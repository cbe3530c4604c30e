/*
 * Edits YAML parser settings in a WinForms control: the extraction mode, which scalar kinds to
 * extract, and an ordered list of path rules shown in a list view. The control holds a
 * ParserSettings and an EmbeddedContentSettings object. UpdateControl fills both from the settings
 * bundle and pushes them into the controls, and UpdateSettings writes the controls back into the
 * bundle. SettingsBundle and FileTypeConfigurationId must be assigned before either call. Button
 * handlers edit Rules directly and rebuild the list view, whose row order mirrors Rules, so list
 * indices are used as rule indices; edits and removals also keep embedded-content rules that name
 * a path in step.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Yaml.Settings;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using ParserSettings = Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser.ParserSettings;

namespace Filters.UI.Yaml.Parser
{
    public partial class YamlParserSettingsControl : UserControl, IFileTypeSettingsAware<ParserSettings>
    {
        private ParserSettings _parserSettings;
        /// <summary>
        /// Loaded and saved together with the parser settings because its embedded processor rules
        /// refer to parser rules by path; edit and remove update it, and the radio handler reads
        /// its flags.
        /// </summary>
        private readonly EmbeddedContentSettings _embeddedContentSettings;
        /// <summary>
        /// Only assigned from outside (the page sets it in OnActivate); UpdateControl and
        /// UpdateSettings read it, so it must be set before they run.
        /// </summary>
        public ISettingsBundle SettingsBundle { private get; set; }
        public string FileTypeConfigurationId { private get; set; }

        public YamlParserSettingsControl()
        {
            InitializeComponent();
            _parserSettings = new ParserSettings();
            _embeddedContentSettings = new EmbeddedContentSettings();
        }

        /// <summary>
        /// Assigning replaces the object and then calls UpdateControl, which populates it from
        /// SettingsBundle before the controls are refreshed.
        /// </summary>
        public ParserSettings Settings
        {
            get => _parserSettings;
            set
            {
                _parserSettings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// Resets both settings objects in memory and refreshes the controls; nothing reaches the
        /// bundle until UpdateSettings runs.
        /// </summary>
        public void ResetToDefaults()
        {
            _parserSettings.ResetToDefaults();
            _embeddedContentSettings.ResetToDefaults();
            UpdateControlFromSettings();
        }

        public void UpdateControl()
        {
            _parserSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            _embeddedContentSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            UpdateControlFromSettings();
        }

        private void UpdateControlFromSettings()
        {
            // The list is rebuilt first because EnableDisableButtons at the end reads its item
            // count and selection.
            UpdateListView();

            // Setting Checked raises radioButton_CheckedChanged, which also enables or disables
            // the path list and the scalar-type checkboxes.
            radioButtonExtractAll.Checked = _parserSettings.ExtractionMode == ParserExtractionMode.ExtractAllStringsAndScalars;
            // Derived from the first radio so exactly one of the two is checked for any extraction
            // mode.
            radioButtonExtractSpecific.Checked = !radioButtonExtractAll.Checked;
            extractBooleansCheckBox.Checked = _parserSettings.ExtractBooleanValues;
            extractNumbersCheckBox.Checked = _parserSettings.ExtractNumericValues;
            extractNullCheckBox.Checked = _parserSettings.ExtractNullValues;

            EnableDisableButtons();
        }

        public void UpdateSettings()
        {
            // If neither radio is checked, the stored mode is left unchanged.
            if (radioButtonExtractAll.Checked)
            {
                _parserSettings.ExtractionMode = ParserExtractionMode.ExtractAllStringsAndScalars;
            }
            else if (radioButtonExtractSpecific.Checked)
            {
                _parserSettings.ExtractionMode = ParserExtractionMode.ExtractOnlyCertainPaths;
            }
            _parserSettings.ExtractBooleanValues = extractBooleansCheckBox.Checked;
            _parserSettings.ExtractNumericValues = extractNumbersCheckBox.Checked;
            _parserSettings.ExtractNullValues = extractNullCheckBox.Checked;


            // Rules are rebuilt from the list rows in display order. Tag holds the context display
            // name, which is converted back to a context type. SubItems[2] is the sid sibling
            // column, because SubItems[0] is the row text itself.
            _parserSettings.Rules.Clear();
            foreach (ListViewItem item in listViewYamlTokens.Items)
            {
                _parserSettings.Rules.Add(new ParserRule
                {
                    Path = item.Text,
                    ContextInformation = Helpers.GetContextTypeFromDisplayName((string) item.Tag),
                    SidSiblingName = item.SubItems[2].Text
                });
            }
           // Both objects are saved together, so renames or removals of embedded processor rules
           // made while editing reach the bundle along with the parser rules.
           _parserSettings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            _embeddedContentSettings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
        }

        /// <summary>
        /// Builds one row per rule in Rules order: the row text is the path, the second column the
        /// context display name, and the third the sid sibling name.
        /// </summary>
        private void UpdateListView()
        {
            listViewYamlTokens.Items.Clear();

            foreach (var yamlPath in _parserSettings.Rules)
            {
                // The display name is also kept in Tag so UpdateSettings can read it back without
                // relying on the column.
                var listViewItem = new ListViewItem
                {
                    Text = yamlPath.Path,
                    Tag = Helpers.GetDisplayNameForContextType(yamlPath.ContextInformation)
                };
                listViewItem.SubItems.Add(Helpers.GetDisplayNameForContextType(yamlPath.ContextInformation));
                listViewItem.SubItems.Add(yamlPath.SidSiblingName);

                listViewYamlTokens.Items.Add(listViewItem);
            }
        }

        private void EnableDisableButtons()
        {
            // With no rows, or in extract-all mode where the path list is disabled, the selection
            // is cleared and every row-dependent button is turned off; the add button is not
            // touched.
            if (listViewYamlTokens.Items.Count <= 0 || radioButtonExtractAll.Checked)
            {
                listViewYamlTokens.SelectedIndices.Clear();
                listViewYamlTokens.Select();
                editButton.Enabled = false;
                removeButton.Enabled = false;
                moveUpButton.Enabled = false;
                moveDownButton.Enabled = false;
                return;
            }

            // Edit and the move buttons need exactly one selected row, while remove accepts any
            // number. Example with 4 rules: with row 0 selected, move up is off (0 > 0 fails) and
            // move down is on (0 < 3); with row 3 selected, it is the reverse.
            editButton.Enabled = listViewYamlTokens.SelectedIndices.Count == 1;
            removeButton.Enabled = listViewYamlTokens.SelectedIndices.Count > 0;
            var index = GetListViewSingleSelectedIndex();
            moveUpButton.Enabled = index > 0;
            moveDownButton.Enabled = index > -1 && index < _parserSettings.Rules.Count - 1;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // A null rule is passed for adding. The predicate returns true when a path already
            // exists in Rules.
            var addForm = new AddEditYamlPathForm(null,
                path => _parserSettings.Rules.Any(item => item.Path == path));
            if (!addForm.ShowDialog().Equals(DialogResult.OK))
            {
                return;
            }

            // The rule is appended, so the new row appears last.
            _parserSettings.Rules.Add(addForm.GetParserRule());
            UpdateListView();
            EnableDisableButtons();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            var index = GetListViewSingleSelectedIndex();
            if (index == -1)
            {
                return;
            }

            // The predicate ignores the rule's own current path, so saving an edit that keeps the
            // same path is not reported as a duplicate.
            var parserRule = _parserSettings.Rules[index];
            var editForm = new AddEditYamlPathForm(parserRule,
                path => path != parserRule.Path && _parserSettings.Rules.Any(item => item.Path == path));
            var dialogResult = editForm.ShowDialog();
            if (!dialogResult.Equals(DialogResult.OK))
            {
                return;
            }

            var oldPath = _parserSettings.Rules[index].Path;
            var newParserRule = editForm.GetParserRule();
            // Removing and then inserting at the same index keeps the rule's position in the
            // order.
            _parserSettings.Rules.RemoveAt(index);
            _parserSettings.Rules.Insert(index, newParserRule);

            // Embedded processor rules refer to parser rules by path, so any that pointed at the
            // old path are redirected to the new one.
            foreach (var embeddedProcessorRule in _embeddedContentSettings.EmbeddedProcessorRules)
            {
                if (embeddedProcessorRule.ParserRule == oldPath)
                {
                    embeddedProcessorRule.ParserRule = newParserRule.Path;
                }
            }

            UpdateListView();
            EnableDisableButtons();

            // Rebuilding the list drops the selection, so the edited row is selected again and the
            // list is focused.
            listViewYamlTokens.Items[index].Selected = true;
            listViewYamlTokens.Select();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (listViewYamlTokens.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in listViewYamlTokens.SelectedItems)
            {
                // The rule is found by the row's path text; Single throws if no rule, or more than
                // one rule, has that path. Changing Rules here does not disturb SelectedItems,
                // because the list is only rebuilt after the loop.
                var parserRule = _parserSettings.Rules.Single(r => r.Path == item.Text);
                // Only the first embedded processor rule that names the path is found. When one
                // exists, the user must confirm, and Cancel keeps both that parser rule and its
                // embedded rule.
                var embeddedProcessorRule = _embeddedContentSettings.EmbeddedProcessorRules.FirstOrDefault(x => x.ParserRule==parserRule.Path);
                if (embeddedProcessorRule == null)
                {
                    _parserSettings.Rules.Remove(parserRule);
                }
                else if (MessageBox.Show(
                             string.Format(System.Globalization.CultureInfo.InvariantCulture, StringResources.DeleteParserRuleMessageFormat, parserRule.Path),
                             StringResources.DeleteParserRuleTitle,
                             MessageBoxButtons.OKCancel,
                             MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    _parserSettings.Rules.Remove(parserRule);
                    _embeddedContentSettings.EmbeddedProcessorRules.Remove(embeddedProcessorRule);
                }
            }

            UpdateListView();
            EnableDisableButtons();
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            var index = GetListViewSingleSelectedIndex();
            // Example: with row 2 selected, the rule moves to index 1 and row 1 is selected after
            // the rebuild. Index 0, or -1 when there is no single selection, does nothing.
            if (index > 0)
            {
                var item = _parserSettings.Rules[index];
                _parserSettings.Rules.RemoveAt(index);
                _parserSettings.Rules.Insert(index - 1, item);
                UpdateListView();
                EnableDisableButtons();
                listViewYamlTokens.Items[index - 1].Selected = true;
                listViewYamlTokens.Select();
            }
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            var index = GetListViewSingleSelectedIndex();
            // The upper bound excludes the last rule, which cannot move further down.
            if (index > -1 && index < _parserSettings.Rules.Count - 1)
            {
                var item = _parserSettings.Rules[index];
                _parserSettings.Rules.RemoveAt(index);
                _parserSettings.Rules.Insert(index + 1, item);
                UpdateListView();
                EnableDisableButtons();
                listViewYamlTokens.Items[index + 1].Selected = true;
                listViewYamlTokens.Select();
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // When embedded content processing is enabled and uses parser rules, extract-specific
            // mode is forced back on with a warning. Setting Checked here raises this handler
            // again, and that call passes the guard and applies the mode.
            if (_embeddedContentSettings.UseParserRules && !radioButtonExtractSpecific.Checked && _embeddedContentSettings.EnableEmbeddedContentProcessing)
            {
                radioButtonExtractSpecific.Checked = true;
                MessageBox.Show(StringResources.UseParserRulesUncheckWarningText, StringResources.UseParserRulesUncheckWarningHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The mode is written to the settings at once, not only in UpdateSettings. The path
            // list is usable only in specific mode, and the scalar-type checkboxes only in
            // extract-all mode.
            _parserSettings.ExtractionMode = radioButtonExtractSpecific.Checked ? ParserExtractionMode.ExtractOnlyCertainPaths : ParserExtractionMode.ExtractAllStringsAndScalars;
            yamlPathsGroupBox.Enabled = radioButtonExtractSpecific.Checked;
            extractStringsWithSpecificFormatTableLayout.Enabled = radioButtonExtractAll.Checked;
        }

        private void listViewYamlTokens_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableButtons();
        }

        /// <summary>
        /// Returns -1 when zero or several rows are selected; callers use the result directly as an
        /// index into Rules.
        /// </summary>
        private int GetListViewSingleSelectedIndex()
        {
            if (listViewYamlTokens.SelectedItems.Count != 1)
            {
                return -1;
            }

            return listViewYamlTokens.Items.IndexOf(listViewYamlTokens.SelectedItems[0]);
        }

        private void listViewYamlTokens_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a row runs the same path as the edit button, including its
            // single-selection check.
            editButton_Click(sender, e);
        }
    }
}
