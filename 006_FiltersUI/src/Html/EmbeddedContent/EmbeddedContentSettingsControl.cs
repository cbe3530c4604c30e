/*
 * Loads the embedded-content, regex and parser settings into the controls with UpdateUI, lets the
 * user edit parser-rule mappings and structure-info entries, and writes the form state back with
 * UpdateSettings. Settings, RegexSettings, ParserSettings and SubContentFileTypeConfigurationIds
 * must be assigned before UpdateUI, which also builds _availableParserRules used by the add and
 * edit dialogs. Adding, editing or removing a mapping changes Settings.ProcessingRules at once,
 * while the radio buttons, checkboxes and structure-info rows are copied into the settings only by
 * UpdateSettings. The configure checkbox gates both radio buttons, and each radio button gates its
 * own list and buttons through EnableButtons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Filters.UI.Common.Processors.WinUI;
using Garletor.Core.Settings;

// GARLETOR Framework
using Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;

// Filter Framework
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Html.EmbeddedContent
{
    public partial class EmbeddedContentSettingsControl : UserControl, IFileTypeSettingsAware<EmbeddedContentSettings>
    {
        /// <summary>
        /// Open-tag parser elements that no processing rule matches yet; they are offered to the
        /// add and edit dialogs. Add removes the chosen element, remove appends the freed one, and
        /// edit rebuilds the whole list sorted by name.
        /// </summary>
        private List<HtmlParserElement> _availableParserRules;
        /// <summary>
        /// Row of the rules list to select on the next button refresh; -1 means no choice, which
        /// EnableEmbeddedContentRulesRelatedButtons turns into the first row.
        /// </summary>
        private int _lastSelectedIndex;

        public ISettingsBundle SettingsBundle { get; set; }

        /// <summary>
        /// Settings for the Embedded Content
        /// </summary>
        public EmbeddedContentSettings Settings { get; set; }

        /// <summary>
        /// Settings for the Regular Expression Embedded Content
        /// </summary>
        public EmbeddedContentRegexSettings RegexSettings { get; set; }

        /// <summary>
        /// Settings for the Parser rules
        /// </summary>
        public HtmlParserSettings ParserSettings { get; set; }

        /// <summary>
        /// Only the combo box and the dialogs read this list, so it has no public getter.
        /// </summary>
        public IList<string> SubContentFileTypeConfigurationIds { private get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public EmbeddedContentSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update UI with <see cref="EmbeddedContentSettings"/>
        /// </summary>
        public void UpdateUI()
        {
            // Update the Server Side settings
            serverSideScriptCheckBox.Checked = Settings.ShouldProcessServerSideScript;
            // Set directly as well because the CheckedChanged handler only runs when the checked
            // value actually changes.
            serverSideProcessorIdComboBox.Enabled = serverSideScriptCheckBox.Checked;
            // The combo box receives the list of ids and the currently saved id to preselect.
            serverSideProcessorIdComboBox.Initialize(SubContentFileTypeConfigurationIds, Settings.SubContentServerSideFileTypeId);

            // Update the Embedded Content settings
            embeddedContentRulesRadioBtn.Checked = Settings.ProcessParserRulesAsEmbeddedContent;
            // Both radio buttons share one container, so checking one clears the other; if both
            // settings are true the regex option, set last, ends up checked. Each change also
            // fires a handler that calls EnableButtons before the lists below are refilled.
            regexProcessorRadioBtn.Checked = Settings.UseRegexEmbeddedContentProcessor;
            configEmbeddedContentCheckbox.Checked = Settings.ProcessContentWithConfiguredRules;
            // Resetting here makes the first rules row the selected one after loading.
            _lastSelectedIndex = -1;
            _availableParserRules = GetAvailableRules();
            UpdateParserRulesListView();
            UpdateStructureInfoListView();
            // Runs last so enabled states and selections reflect the refilled lists.
            EnableButtons();
        }

        private void UpdateStructureInfoListView()
        {
            // With no regex settings the structure list is left as it is.
            if (RegexSettings == null)
            {
                return;
            }

            structureInfoListView.Items.Clear();
            foreach (var item in RegexSettings.StructureInfos)
            {
                // Each stored string becomes a one-column row whose Text is that string, which is
                // what SaveStructureInfoAndRegexRuleMatch reads back.
                structureInfoListView.Items.Add(item);
            }
        }

        private List<HtmlParserElement> GetAvailableRules()
        {
            // Keeps open-tag elements matched by no existing mapping, sorted by name. With no
            // mappings, All is true for every element, so every open tag is available; close-tag
            // elements never are.
            return ParserSettings.Elements.Where(r => (r.TagType == RuleTagType.OpenTag) &&
                                                      Settings.ProcessingRules.All(processingRule => !processingRule.IsMatchingWithParserRule(r)))
                .OrderBy(r => r.Name)
                .ToList();
        }

        /// <summary>
        /// Update <see cref="EmbeddedContentSettings"/> with the content of the UI;
        /// </summary>
        public void UpdateSettings()
        {
            // The radio values are stored even when they are disabled; only the regex enabled flag
            // below also takes the configure checkbox into account.
            Settings.UseRegexEmbeddedContentProcessor = regexProcessorRadioBtn.Checked;
            Settings.ProcessParserRulesAsEmbeddedContent = embeddedContentRulesRadioBtn.Checked;
            Settings.ShouldProcessServerSideScript = serverSideScriptCheckBox.Checked;
            Settings.SubContentServerSideFileTypeId = serverSideProcessorIdComboBox.SelectedFileTypeId;
            Settings.ProcessContentWithConfiguredRules = configEmbeddedContentCheckbox.Checked;
            SaveStructureInfoAndRegexRuleMatch();
        }

        private void SaveStructureInfoAndRegexRuleMatch()
        {
            // Clearing first means that when regex processing is not both checked and enabled, the
            // stored list ends up empty and the rows still shown are discarded.
            RegexSettings.StructureInfos.Clear();
            RegexSettings.Enabled = IsCheckedAndEnabled(regexProcessorRadioBtn);

            if (!IsCheckedAndEnabled(regexProcessorRadioBtn))
            {
                return;
            }

            foreach (ListViewItem row in structureInfoListView.Items)
            {
                RegexSettings.StructureInfos.Add(row.Text);
            }
        }

        /// <summary>
        /// Keeps the server-side processor combo usable only while server-side scripts are
        /// selected.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            serverSideProcessorIdComboBox.Enabled = serverSideScriptCheckBox.Checked;
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The dialog receives a fresh list built from the current mappings plus the still-free
            // parser rules, and starts from an empty mapping.
            var addEditEmbeddedContentDataForm = new AddEditEmbeddedContentDataForm(DialogMode.Add)
            {
                SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds,
                ParserRules = _availableParserRules,
                EmbeddedProcessingRule = new EmbeddedContentRuleMapping(),
                CreatedEmbeddedProcessorRules = Settings.ProcessingRules.ToList()
            };
            // Add mode initializes the combo boxes with no preselected parser element; edit mode
            // passes one.
            addEditEmbeddedContentDataForm.InitializeComboBoxes();

            var result = addEditEmbeddedContentDataForm.ShowDialog();
            if (!result.Equals(DialogResult.OK))
            {
                return;
            }

            // The freed-up element is found by the same matching test GetAvailableRules uses, so
            // it leaves the free list.
            var selectedParserRule = addEditEmbeddedContentDataForm.EmbeddedProcessingRule;
            // Remove the rule from available parser rules list as it becomes taken by the new embedded processor rule
            var htmlParserElement = _availableParserRules.FirstOrDefault(r => selectedParserRule.IsMatchingWithParserRule(r));

            if (htmlParserElement != null)
            {
                _availableParserRules.Remove(htmlParserElement);
            }

            // A new mapping with the three copied fields is stored rather than the dialog's own
            // object.
            Settings.ProcessingRules
                .Add(new EmbeddedContentRuleMapping
                {
                    EmbeddedContentProcessorId = addEditEmbeddedContentDataForm.EmbeddedProcessingRule.EmbeddedContentProcessorId,
                    ParserRuleName = addEditEmbeddedContentDataForm.EmbeddedProcessingRule.ParserRuleName,
                    ParserRuleConditionPath = addEditEmbeddedContentDataForm.EmbeddedProcessingRule.ParserRuleConditionPath
                });

            // Add appends, so the new rule is the last row and EnableButtons selects it.
            _lastSelectedIndex = Settings.ProcessingRules.Count - 1;
            UpdateParserRulesListView();
            EnableButtons();
        }

        private void EnableButtons()
        {
            EnableRegexProcessingRelatedButtons();
            EnableEmbeddedContentRulesRelatedButtons();
        }

        private void EnableRegexProcessingRelatedButtons()
        {
            // The regex option is only usable while the configure checkbox is checked; the
            // controls below follow the radio button only when it is both checked and enabled.
            regexProcessorRadioBtn.Enabled = configEmbeddedContentCheckbox.Checked;
            structureInfoListView.Enabled = IsCheckedAndEnabled(regexProcessorRadioBtn);
            configureRegexRulesButton.Enabled = IsCheckedAndEnabled(regexProcessorRadioBtn);
            addStructureInfoBtn.Enabled = IsCheckedAndEnabled(regexProcessorRadioBtn);
            if (structureInfoListView.Items.Count == 0)
            {
                removeStructureInfoBtn.Enabled = false;
            }
            else
            {
                if (IsCheckedAndEnabled(regexProcessorRadioBtn))
                {
                    // Every refresh with rows and an active regex option replaces the user's
                    // selection with the first row.
                    structureInfoListView.SelectedItems.Clear();
                    structureInfoListView.SelectedIndices.Add(0);
                    removeStructureInfoBtn.Enabled = true;
                }
                else
                {
                    removeStructureInfoBtn.Enabled = false;
                }
            }
        }

        private void EnableEmbeddedContentRulesRelatedButtons()
        {
            embeddedContentRulesRadioBtn.Enabled = configEmbeddedContentCheckbox.Checked;
            listViewEmbeddedContentProcessors.Enabled = IsCheckedAndEnabled(embeddedContentRulesRadioBtn);
            addParserRuleButton.Enabled = IsCheckedAndEnabled(embeddedContentRulesRadioBtn);
            // Edit and remove need both a row and the rules option being active.
            if (listViewEmbeddedContentProcessors.Items.Count == 0 || !IsCheckedAndEnabled(embeddedContentRulesRadioBtn))
            {
                editParserRuleButton.Enabled = false;
                removeParserRuleButton.Enabled = false;
            }
            else
            {
                if (_lastSelectedIndex == -1)
                {
                    _lastSelectedIndex = 0;
                }

                // The saved index is applied to the rows just rebuilt; Select then moves focus to
                // the list.
                listViewEmbeddedContentProcessors.Items[_lastSelectedIndex].Selected = true;
                listViewEmbeddedContentProcessors.Select();

                editParserRuleButton.Enabled = true;
                removeParserRuleButton.Enabled = true;
            }
        }

        private void UpdateParserRulesListView()
        {
            // Iterates a snapshot so rules can be removed from the settings inside the loop
            // without disturbing the enumeration.
            listViewEmbeddedContentProcessors.Items.Clear();
            foreach (var processor in Settings.ProcessingRules.ToList())
            {
                var htmlParserElement = ParserSettings.Elements.FirstOrDefault((r) =>
                    processor.IsMatchingWithParserRule(r) && r.TagType == RuleTagType.OpenTag);
                // A mapping whose parser rule no longer exists as an open tag is deleted from the
                // settings, not just hidden.
                if (htmlParserElement == null)
                {
                    Settings.ProcessingRules.Remove(processor);
                    continue;
                }
                listViewEmbeddedContentProcessors.Items.Add(BuildListViewItem(processor));
            }
        }

        private static ListViewItem BuildListViewItem(EmbeddedContentRuleMapping processor)
        {
            // Text and the two sub-items fill the three columns in order; Tag keeps the mapping so
            // edit and remove can read it back.
            return new ListViewItem
            {
                Text = processor.ParserRuleName,
                Tag = processor,
                SubItems =
                {
                    processor.EmbeddedContentProcessorId,
                    processor.ParserRuleConditionPath
                }
            };
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            EditSelectedItem();
        }

        private void EditSelectedItem()
        {
            if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
            {
                return;
            }

            var selectedRow = listViewEmbeddedContentProcessors.SelectedItems[0];
            var selectedProcessor = selectedRow.Tag as EmbeddedContentRuleMapping;
            // Row order matches Settings.ProcessingRules because the list is rebuilt from it in
            // order, so this index is reused to replace the rule.
            var selectedItemIndex = listViewEmbeddedContentProcessors.Items.IndexOf(selectedRow);
            var addEditEmbeddedContentDataForm = new AddEditEmbeddedContentDataForm(DialogMode.Edit)
            {
                EmbeddedProcessingRule = selectedProcessor,
                SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds,
                ParserRules = _availableParserRules,
                CreatedEmbeddedProcessorRules = Settings.ProcessingRules.ToList()
            };
            // The dialog's combo boxes are initialized only when the row carries a mapping,
            // preselecting its open-tag element.
            if (selectedProcessor != null)
            {
                var htmlParserElement = ParserSettings.Elements.FirstOrDefault((r) =>
                    r.TagType == RuleTagType.OpenTag && selectedProcessor.IsMatchingWithParserRule(r));
                addEditEmbeddedContentDataForm.InitializeComboBoxes(htmlParserElement);
            }

            var result = addEditEmbeddedContentDataForm.ShowDialog();
            if (!result.Equals(DialogResult.OK))
            {
                // On cancel the list is redrawn and the edited row stays selected.
                _lastSelectedIndex = selectedItemIndex;
                UpdateParserRulesListView();
                EnableButtons();
                return;
            }

            // Replacing at the same index keeps the rule order, and so the row order, unchanged.
            Settings.ProcessingRules.RemoveAt(selectedItemIndex);
            Settings.ProcessingRules
                .Insert(selectedItemIndex,
                    new EmbeddedContentRuleMapping
                    {
                        EmbeddedContentProcessorId = addEditEmbeddedContentDataForm.EmbeddedProcessingRule.EmbeddedContentProcessorId,
                        ParserRuleName = addEditEmbeddedContentDataForm.EmbeddedProcessingRule.ParserRuleName,
                        ParserRuleConditionPath = addEditEmbeddedContentDataForm.EmbeddedProcessingRule.ParserRuleConditionPath
                    });

            // The edited rule may point to another parser element, so the free list is recomputed
            // in full.
            _availableParserRules = GetAvailableRules();
            _lastSelectedIndex = selectedItemIndex;
            UpdateParserRulesListView();
            EnableButtons();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
            {
                return;
            }

            // This index must match the rule's position in Settings.ProcessingRules, which the
            // in-order rebuild of the list ensures.
            var selectedItemIndex = listViewEmbeddedContentProcessors.Items
                .IndexOf(listViewEmbeddedContentProcessors.SelectedItems[0]);
            var removedRule = listViewEmbeddedContentProcessors.SelectedItems[0].Tag as EmbeddedContentRuleMapping;

            if (removedRule == null)
            {
                return;
            }

            Settings.ProcessingRules.RemoveAt(selectedItemIndex);

            var htmlParserElement = ParserSettings.Elements.FirstOrDefault((r) =>
                r.TagType == RuleTagType.OpenTag && removedRule.IsMatchingWithParserRule(r));
            // The freed element goes to the end of the free list; it is sorted again only when the
            // list is rebuilt.
            _availableParserRules.Add(htmlParserElement);

            // Selection moves to the row above: removing row 2 selects row 1, while removing row 0
            // gives -1, which becomes row 0 if rows remain.
            _lastSelectedIndex = selectedItemIndex - 1;
            if (Settings.ProcessingRules.Count == 0)
            {
                _lastSelectedIndex = -1;
            }

            UpdateParserRulesListView();
            EnableButtons();
        }

        private void embeddedContentRulesRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            // Clears the structure selection before the button states are recomputed for the newly
            // selected mode.
            structureInfoListView.SelectedItems.Clear();
            EnableButtons();
        }

        private void regexProcessorRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            listViewEmbeddedContentProcessors.SelectedItems.Clear();
            // Resetting the index makes a later switch back to the rules mode select the first
            // row.
            _lastSelectedIndex = -1;
            EnableButtons();
        }

        private void configureRegexRulesButton_Click(object sender, EventArgs e)
        {
            // The regex match rules are handed straight to the dialog, and its result is not
            // checked.
            var legacyForm = new LegacyEmbeddedContentConfigurationForm(RegexSettings.MatchRules);
            legacyForm.ShowDialog(this);
        }

        private void addStructureInfoBtn_Click(object sender, EventArgs e)
        {
            var documentStructureForm = new DocumentStructureForm();
            // A structure entry whose text is already listed is silently ignored.
            if ((documentStructureForm.ShowDialog(this) == DialogResult.OK)
                && StructureInfoIsUnique(documentStructureForm.SelectedStructureInfo))
            {
                structureInfoListView.Items.Add(documentStructureForm.SelectedStructureInfo);
                UpdateEnabledStateForStructureButtons();
                // The new row is the last one, so it becomes the only selected row.
                structureInfoListView.SelectedIndices.Clear();
                structureInfoListView.SelectedIndices.Add(structureInfoListView.Items.Count - 1);
            }
        }

        private bool StructureInfoIsUnique(string selectedStructureInfo)
        {
            foreach (var listViewItem in structureInfoListView.Items)
            {
                // Plain string equality, so entries differing only in case count as different.
                if (((ListViewItem)listViewItem).Text == selectedStructureInfo)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Refreshes only the structure buttons and, unlike EnableRegexProcessingRelatedButtons,
        /// leaves the current selection alone.
        /// </summary>
        private void UpdateEnabledStateForStructureButtons()
        {
            addStructureInfoBtn.Enabled = IsCheckedAndEnabled(regexProcessorRadioBtn);
            configureRegexRulesButton.Enabled = IsCheckedAndEnabled(regexProcessorRadioBtn);
            removeStructureInfoBtn.Enabled = structureInfoListView.Items.Count != 0 && IsCheckedAndEnabled(regexProcessorRadioBtn);
        }

        private bool IsCheckedAndEnabled(RadioButton radioButton)
        {
            // A radio button counts as active only when it is selected and the configure checkbox
            // has left it enabled.
            return radioButton.Checked && radioButton.Enabled;
        }

        private void removeStructureInfoBtn_Click(object sender, EventArgs e)
        {
            if (structureInfoListView.SelectedItems.Count == 0)
            {
                return;
            }

            var selectedItem = structureInfoListView.SelectedItems[0];
            if (selectedItem != null)
            {
                // After removal no row is selected, so the user must pick one before removing
                // again.
                structureInfoListView.Items.Remove(selectedItem);
                UpdateEnabledStateForStructureButtons();
            }
        }

        private void configEmbeddedContentCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            embeddedContentRulesRadioBtn.Enabled = configEmbeddedContentCheckbox.Checked;
            regexProcessorRadioBtn.Enabled = configEmbeddedContentCheckbox.Checked;
            if (!configEmbeddedContentCheckbox.Checked)
            {
                // Turning the option off clears the rule selection so no row stays highlighted in
                // the disabled list.
                listViewEmbeddedContentProcessors.SelectedItems.Clear();
            }

            EnableButtons();
        }

        private void listViewEmbeddedContentProcessors_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click gives the same edit path as the Edit button; the list is disabled
            // whenever editing is not allowed.
            EditSelectedItem();
        }
    }
}
