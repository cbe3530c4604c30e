/*
 * Edits YAML embedded-content settings by keeping three settings objects in step with the widgets:
 * the embedded-content settings, the regex embedded-content settings, and parser settings that are
 * only read, to learn which parser rules exist and which extraction mode is active. InitializeData
 * must run before UpdateControl, ResetToDefaults or UpdateSettings, since each of them reads or
 * writes the bundle and file type id it stores. UpdateControl loads the settings from the bundle
 * and pushes them into the widgets. UpdateSettings reads the widgets back and saves the two
 * editable objects. Parser-rule edits go straight into the settings' rule list, while structure
 * infos live only in their list view until UpdateSettings runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.Processors.WinUI;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Yaml.EmbeddedContent
{
    public partial class EmbeddedContentSettingsControl : UserControl, IFileTypeSettingsAware<Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent.EmbeddedContentSettings>
    {
        /// <summary>
        /// Processor file type ids offered by the add/edit rule dialog and the literal/folded combo
        /// box; InitializeData replaces the whole list.
        /// </summary>
        private IList<string> _embeddedProcessorFileTypeIds;
        /// <summary>
        /// Bundle and file type id used by every load and save; both stay null until InitializeData
        /// runs.
        /// </summary>
        private ISettingsBundle _settingsBundle;
        private string _fileTypeId;

        /// <summary>
        /// Not readonly because the Settings setter replaces it; that setter then repopulates the
        /// new object from the bundle.
        /// </summary>
        private Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent.EmbeddedContentSettings _embeddedSettings;
        /// <summary>
        /// Never replaced; its structure infos are rebuilt from the list view on save, and its
        /// MatchRules collection is handed to the regex configuration form.
        /// </summary>
        private readonly EmbeddedContentRegexSettings _regexEmbeddedContentSettings;
        /// <summary>
        /// Only loaded here, never saved: it supplies the available rule paths and the extraction
        /// mode that gate the parser-rules option.
        /// </summary>
        private readonly ParserSettings _parserSettings;

        public EmbeddedContentSettingsControl()
        {
            InitializeComponent();
            _embeddedProcessorFileTypeIds = new List<string>();
            _embeddedSettings = new Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent.EmbeddedContentSettings();
            _parserSettings = new ParserSettings();
            _regexEmbeddedContentSettings = new EmbeddedContentRegexSettings();
        }

        public Garletor.FileTypeSupport.Filters.Yaml.Settings.EmbeddedContent.EmbeddedContentSettings Settings
        {
            get => _embeddedSettings;
            set
            {
                _embeddedSettings = value;
                UpdateControl();
            }
        }

        public void InitializeData(IList<string> embeddedProcessorIds,ISettingsBundle settingsBundle, string fileTypeId)
        {
            _embeddedProcessorFileTypeIds = embeddedProcessorIds;
            _settingsBundle = settingsBundle;
            _fileTypeId = fileTypeId;
        }

        public void UpdateSettings()
        {
            _embeddedSettings.EnableEmbeddedContentProcessing = processEmbeddedContentCheckBox.Checked;
            _embeddedSettings.ProcessLiteralAndFoldedScalars = literarAndFoldedScalarsRadioButton.Checked;
            _embeddedSettings.FileTypeIdForLiteralAndFoldedScalars = literalAndFoldedProcessorComboBox.SelectedFileTypeId;
            _embeddedSettings.UseParserRules = useParserRulesRadioButton.Checked;
            // Rebuilt from the list view item tags in display order, which matches the order the
            // click handlers keep in the same list.
            _embeddedSettings.EmbeddedProcessorRules.Clear();
            foreach (var item in listViewEmbeddedContentProcessors.Items)
            {
                var rule = (EmbeddedProcessorRule)((ListViewItem)item).Tag;
                _embeddedSettings.EmbeddedProcessorRules.Add(rule);
            }

            _embeddedSettings.UseRegexEmbeddedProcessor = useRegexRadioButton.Checked;
            // Regex processing is stored as enabled only when both the master checkbox and the
            // regex radio button are checked.
            _regexEmbeddedContentSettings.Enabled = _embeddedSettings.EnableEmbeddedContentProcessing && _embeddedSettings.UseRegexEmbeddedProcessor;

            _regexEmbeddedContentSettings.StructureInfos.Clear();
            foreach (ListViewItem item in structureInfoListView.Items)
            {
                // Maps each display name back to its stored key: the localized default context
                // name becomes "Node", and any other name is looked up in
                // StandardContextDisplayNameToType.
                _regexEmbeddedContentSettings.StructureInfos.Add(item.Text == StringResources.DefaultParserRuleContext
                  ? "Node"
                    : Constants.StandardContextDisplayNameToType.Value[item.Text]);
            }

            // Both objects are written under the same file type id.
            _embeddedSettings.SaveToSettingsBundle(_settingsBundle, _fileTypeId);
            _regexEmbeddedContentSettings.SaveToSettingsBundle(_settingsBundle, _fileTypeId);
        }

        public void ResetToDefaults()
        {
            // Only in-memory objects are reset, and nothing reaches the bundle until
            // UpdateSettings. Parser settings are re-read rather than reset, so the rule list and
            // mode still match what the bundle holds.
            _embeddedSettings.ResetToDefaults();
            _regexEmbeddedContentSettings.ResetToDefaults();
            _parserSettings.PopulateFromSettingsBundle(_settingsBundle, _fileTypeId);

            UpdateControlBasedOnSettings();
        }

        public void UpdateControl()
        {
            _embeddedSettings.PopulateFromSettingsBundle(_settingsBundle, _fileTypeId);
            _parserSettings.PopulateFromSettingsBundle(_settingsBundle, _fileTypeId);
            _regexEmbeddedContentSettings.PopulateFromSettingsBundle(_settingsBundle, _fileTypeId);

            UpdateControlBasedOnSettings();
        }

        private void UpdateControlBasedOnSettings()
        {
            // The lists are filled first so that EnableButtons, below and in the CheckedChanged
            // handlers fired by the assignments that follow, sees their current item counts.
            UpdateParserRulesListView();
            UpdateStructureInfoListView();

            processEmbeddedContentCheckBox.Checked = _embeddedSettings.EnableEmbeddedContentProcessing;
            useParserRulesRadioButton.Checked = _embeddedSettings.UseParserRules;
            literarAndFoldedScalarsRadioButton.Checked = _embeddedSettings.ProcessLiteralAndFoldedScalars;
            useRegexRadioButton.Checked = _embeddedSettings.UseRegexEmbeddedProcessor;
            literalAndFoldedProcessorComboBox.Initialize(_embeddedProcessorFileTypeIds, _embeddedSettings.FileTypeIdForLiteralAndFoldedScalars);

            EnableButtons();
        }

        private void UpdateStructureInfoListView()
        {
            if (_regexEmbeddedContentSettings == null)
            {
                return;
            }

            structureInfoListView.Items.Clear();
            foreach (var structureInfo in _regexEmbeddedContentSettings.StructureInfos)
            {
                // Reverse of the mapping in UpdateSettings: "Node" is shown as the localized
                // default context name, and other keys go through StandardContextTypeDisplayNames.
                var displayName = "Node" == structureInfo ? StringResources.DefaultParserRuleContext : Constants.StandardContextTypeDisplayNames.Value[structureInfo];
                structureInfoListView.Items.Add(displayName);
            }
        }

        private void UpdateParserRulesListView()
        {
            listViewEmbeddedContentProcessors.Items.Clear();
            foreach (var rule in this._embeddedSettings.EmbeddedProcessorRules)
            {
                // The Tag keeps the rule object itself so UpdateSettings and editButton_Click can
                // get it back; a second column shows its file type id.
                var item = new ListViewItem
                {
                    Text = rule.ParserRule,
                    Tag = rule
                };

                item.SubItems.Add(rule.FileTypeId);
                listViewEmbeddedContentProcessors.Items.Add(item);
            }
        }

        private void EnableButtons()
        {
            // These two radio buttons depend only on the master checkbox; they keep their checked
            // state while disabled.
            literarAndFoldedScalarsRadioButton.Enabled = useRegexRadioButton.Enabled = processEmbeddedContentCheckBox.Checked;
            // Parser rules cannot apply in EveryPlainScalar mode, so that option is unchecked.
            // This can leave no radio button checked.
            if (this._parserSettings.ExtractionMode == ParserExtractionMode.EveryPlainScalar)
            {
                useParserRulesRadioButton.Checked = false;
            }
            useParserRulesRadioButton.Enabled = processEmbeddedContentCheckBox.Checked && this._parserSettings.ExtractionMode == ParserExtractionMode.RuleBased;

            // Needs both checked and enabled, so clearing the master checkbox disables the
            // dependent widgets even though their radio buttons stay checked.
            literalAndFoldedProcessorComboBox.Enabled = IsCheckedAndEnabled(literarAndFoldedScalarsRadioButton);

            // Clearing the selection here also makes UpdateEnabledStateForStructureButtons disable
            // the remove button.
            if (structureInfoListView.Items.Count <= 0 || !useRegexRadioButton.Checked)
            {
                structureInfoListView.SelectedIndices.Clear();
            }

            UpdateEnabledStateForStructureButtons();
            tableLayoutPanelEmbeddedContent.Enabled = IsCheckedAndEnabled(useParserRulesRadioButton);
            structureInfoListView.Enabled = IsCheckedAndEnabled(useRegexRadioButton);
            if (listViewEmbeddedContentProcessors.Items.Count <= 0 || !useParserRulesRadioButton.Checked)
            {
                listViewEmbeddedContentProcessors.SelectedIndices.Clear();
            }

            // Example: parser rules A and B, with an embedded rule already on A, leave [B], so the
            // count is 1 and adding stays enabled.
            addParserRuleButton.Enabled = GetUnusedParserRules().Count > 0;
            editParserRuleButton.Enabled = listViewEmbeddedContentProcessors.SelectedItems.Count == 1;
            removeParserRuleButton.Enabled = listViewEmbeddedContentProcessors.SelectedItems.Count == 1;
        }

        private List<string> GetUnusedParserRules()
        {
            // Returns the paths of parser rules that no embedded rule names, comparing each path
            // to ParserRule by string equality.
            return _parserSettings.Rules.Where(rule => _embeddedSettings.EmbeddedProcessorRules.All(e => e.ParserRule != rule.Path)).Select(r => r.Path).ToList();
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The form gets null for the rule, plus only the unused paths as choices.
            var dialog = new AddEditEmbeddedProcessorRuleForm(null, _embeddedProcessorFileTypeIds, GetUnusedParserRules());
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _embeddedSettings.EmbeddedProcessorRules.Add(dialog.GetResultingRule());
            UpdateParserRulesListView();
            EnableButtons();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
            {
                return;
            }

            var listViewItem = listViewEmbeddedContentProcessors.SelectedItems[0];
            var rule = listViewItem.Tag as EmbeddedProcessorRule;
            if (rule == null)
            {
                return;
            }

            // The view is built in list order, so this index is also the rule's index in
            // EmbeddedProcessorRules.
            var index = listViewEmbeddedContentProcessors.Items.IndexOf(listViewItem);

            // The unused paths leave out the edited rule's own path, because that rule still uses
            // it.
            var dialog = new AddEditEmbeddedProcessorRuleForm(rule, _embeddedProcessorFileTypeIds, GetUnusedParserRules());
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Removing and inserting at the same index keeps the rule's position in the list.
                _embeddedSettings.EmbeddedProcessorRules.RemoveAt(index);
                _embeddedSettings.EmbeddedProcessorRules.Insert(index, dialog.GetResultingRule());
            }

            // Runs even when the dialog is cancelled.
            UpdateParserRulesListView();
            EnableButtons();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Needs exactly one selected item; the list view allows only single selection.
            if (listViewEmbeddedContentProcessors.SelectedItems.Count != 1)
            {
                return;
            }

            var index = listViewEmbeddedContentProcessors.Items.IndexOf(listViewEmbeddedContentProcessors.SelectedItems[0]);

            // Same index mapping as in editButton_Click, since the view mirrors the list order.
            _embeddedSettings.EmbeddedProcessorRules.RemoveAt(index);
            UpdateParserRulesListView();
            EnableButtons();
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void processEmbeddedContentCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableButtons();
            CheckFirstRadioButton();
        }


        private void CheckFirstRadioButton()
        {
            if (processEmbeddedContentCheckBox.Checked)
            {
                // Only radio buttons placed directly in rootTableLayout are checked here, and all
                // three are. When none is checked, literal and folded scalars become the default.
                if (rootTableLayout.Controls.OfType<RadioButton>().All(r => !r.Checked))
                {
                    literarAndFoldedScalarsRadioButton.Checked = true;
                }
            }
        }

        private void configureRegexRulesButton_Click(object sender, EventArgs e)
        {
            // The form receives the live MatchRules collection, and the dialog result is not
            // checked.
            var form = new RegexEmbeddedContentConfigurationForm(_regexEmbeddedContentSettings.MatchRules);
            form.ShowDialog(this);
        }

        private void addStructureInfoButton_Click(object sender, EventArgs e)
        {
            // Collects the display names already listed and passes them to the form.
            var structureInfos = new List<string>();
            foreach (ListViewItem item in structureInfoListView.Items)
            {
                structureInfos.Add(item.Text);
            }

            var form = new AddStructureInformationForm(structureInfos);
            if (form.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Stores a display name, which UpdateSettings maps back to a key. Selecting the new
            // item afterwards fires SelectedIndexChanged.
            structureInfoListView.Items.Add(form.SelectedStructureInfo);
            UpdateEnabledStateForStructureButtons();
            structureInfoListView.SelectedIndices.Clear();
            structureInfoListView.SelectedIndices.Add(structureInfoListView.Items.Count - 1);
        }

        private void removeStructureInfoButton_Click(object sender, EventArgs e)
        {
            if (structureInfoListView.SelectedItems.Count == 0)
            {
                return;
            }

            var listViewItem = structureInfoListView.SelectedItems[0];
            if (listViewItem == null)
            {
                return;
            }

            // Only the list view changes; the settings object is updated when UpdateSettings runs.
            structureInfoListView.Items.Remove(listViewItem);
            UpdateEnabledStateForStructureButtons();
        }

        private void UpdateEnabledStateForStructureButtons()
        {
            addStructureInfoButton.Enabled = IsCheckedAndEnabled(useRegexRadioButton);
            configureRegexRulesButton.Enabled = IsCheckedAndEnabled(useRegexRadioButton);
            // Remove also needs a selected structure info.
            removeStructureInfoButton.Enabled = IsCheckedAndEnabled(useRegexRadioButton) && structureInfoListView.SelectedIndices.Count != 0;
        }

        private bool IsCheckedAndEnabled(RadioButton radioButton)
        {
            // Uses the radio button's own Enabled flag, which EnableButtons sets from the master
            // checkbox and the extraction mode.
            return radioButton.Checked && radioButton.Enabled;
        }

        private void listViewEmbeddedContentProcessors_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void structureInfoListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateEnabledStateForStructureButtons();
        }
    }
}
