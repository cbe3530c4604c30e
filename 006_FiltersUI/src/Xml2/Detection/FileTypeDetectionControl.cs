/*
 * Edits the XML file-type detection rules as a grid with two columns, rule type and rule text, and
 * writes them back into FileTypeDetectionSettings. PrepareSettingsForDisplay flattens the five
 * settings collections into one list of DetectionRule objects, which a BindingSource feeds to the
 * grid. UpdateSettings sorts that list back into the collections by matching each row's type text.
 * Row validation, and a mouse-up outside the cells, check the row being edited and show message
 * boxes. Save runs a full check before writing to the settings bundle, and import events from the
 * event mediator reload or reset the settings and refresh the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Filters.UI.Xml2.FileTypeCreator;
using Filters.UI.Xml2.ImportRules;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Xml2.Detection
{
    public class FileTypeDetectionControl : UserControl, IFileTypeDefinitionConfiguringControl, IFileTypeSettingsAware<FileTypeDetectionSettings>
    {
        /// <summary>
        /// Backing store for Settings. The parameterless constructor leaves it null until the
        /// Settings setter supplies one, while the bundle-based constructor creates one. UpdateUI,
        /// UpdateSettings and the import handlers all dereference it.
        /// </summary>
        private FileTypeDetectionSettings _settings;

        /// <summary>
        /// Write-only. Save uses its Id as the bundle key, so it has to be set before Save runs
        /// with a bundle.
        /// </summary>
        public FileTypeDefinitionId FileTypeDefintionId
        {
            set
            {
                _fileTypeDefinitionId = value;
            }
        }

        public FileTypeDetectionSettings Settings
        {
            get { return _settings; }
            // Assigning settings rebuilds the grid rows from them at once, which discards grid
            // edits not yet written back.
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// The list bound to the grid. It is replaced on every UpdateUI, and edits and removals
        /// made through _source land in whichever instance is current. UpdateSettings and the
        /// validation checks read that same instance.
        /// </summary>
        private List<DetectionRule> _detectionRules;
        private BindingSource _source;
        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        private readonly ISettingsBundle _settingsBundle;
        private FileTypeDefinitionId _fileTypeDefinitionId;
        private XmlNamespaceSettings _xmlNamespaceSettings;
        /// <summary>
        /// Row index, rule text and type of the last rule checked by ValidateCurrentlyEditedRule. A
        /// repeat call with the same three values is skipped, so one edit doesn't raise the same
        /// message twice. -1 means nothing has been checked yet.
        /// </summary>
        private int _lastValidatedRow;
        private string _lastValidatedRowRule;
        private string _lastValidatedRowRuleType;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel4;
        private DataGridView detectionRulesGrid;
        private Label label1;
        private Button removeButton;

        public FileTypeDetectionControl()
        {
            InitializeComponent();
            // SetupGrid must come after InitializeComponent because it needs detectionRulesGrid to
            // exist.
            SetupGrid();
            _detectionRules = new List<DetectionRule>();
            _lastValidatedRow = -1;
        }

        public FileTypeDetectionControl(ISettingsBundle settingsBundle, EventContext eventMediator) : this()
        {
            _settingsBundle = settingsBundle;
            // Starts from a fresh settings object, so the import handlers have something to reset
            // or populate before any Settings assignment.
            _settings = new FileTypeDetectionSettings();

            eventMediator.RulesImported += OnRulesImported;
            eventMediator.RulesNotImported += OnRulesNotImported;
        }

        private void OnRulesNotImported(object sender, RulesEventArgs e)
        {
            // When the mediator reports that rules were not imported, the displayed rules fall
            // back to the settings defaults.
            _settings.ResetToDefaults();
            UpdateUI();
        }

        private void OnRulesImported(object sender, RulesEventArgs e)
        {
            var fileTypeDefinitionId = e.FileTypeDefinitionId;

            // reload the settings according to new id
            _settings.PopulateFromSettingsBundle(_settingsBundle, fileTypeDefinitionId);

            UpdateUI();
        }

        public void UpdateUI()
        {
            // Rebuilds the rule list from Settings and rebinds it, so rows not yet written back by
            // UpdateSettings are lost.
            _source.DataSource = PrepareSettingsForDisplay();
        }

        public void UpdateSettings()
        {
            // All five collections are cleared and rebuilt from the grid list, so the grid is the
            // whole source. A row whose type matches none of the five display strings, such as one
            // with only rule text, is dropped.
            _settings.RootElementNames.Clear();
            _settings.Namespaces.Clear();
            _settings.XPaths.Clear();
            _settings.DocTypeNames.Clear();
            _settings.SchemaLocations.Clear();

            foreach (DetectionRule r in _detectionRules)
            {
                if (r.Type == StringResources.DetectionRootElementType)
                {
                    _settings.RootElementNames.Add(r.Name);
                    continue;
                }

                if (r.Type == StringResources.DetectionNamespaceDeclaration)
                {
                    _settings.Namespaces.Add(r.Name);
                    continue;
                }

                if (r.Type == StringResources.DetectionXpathRuleType)
                {
                    _settings.XPaths.Add(r.Name);
                    continue;
                }

                if (r.Type == StringResources.DetectionDoctypeDeclarationType)
                {
                    _settings.DocTypeNames.Add(r.Name);
                    continue;
                }

                if (r.Type == StringResources.DetectionSchemaLocationType)
                {
                    _settings.SchemaLocations.Add(r.Name);
                }
            }
        }

        public bool Save()
        {
            // A failed check has already shown a message box. Nothing is written, and the settings
            // keep their previous contents.
            if (!ValidateAllRules())
            {
                return false;
            }
            UpdateSettings();
            // UpdateSettings has already run here, so without a bundle the in-memory settings
            // still change even though Save returns false.
            if (_settingsBundle != null)
            {
                _settings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
                return true;
            }
            return false;
        }
        private List<DetectionRule> PrepareSettingsForDisplay()
        {
            // Builds a new list each time, in this order: root elements, schema locations,
            // doctypes, namespaces, then XPaths. For example, a root element 'doc' and an XPath
            // '/a' show with 'doc' first and '/a' second.
            _detectionRules = new List<DetectionRule>();

            foreach (string e in Settings.RootElementNames)
            {
                _detectionRules.Add(new DetectionRule { Name = e, Type = StringResources.DetectionRootElementType});
            }
            foreach (string e in Settings.SchemaLocations)
            {
                _detectionRules.Add(new DetectionRule { Name = e, Type = StringResources.DetectionSchemaLocationType });
            }
            foreach (string e in Settings.DocTypeNames)
            {
                _detectionRules.Add(new DetectionRule { Name = e, Type = StringResources.DetectionDoctypeDeclarationType });
            }
            foreach (string e in Settings.Namespaces)
            {
                _detectionRules.Add(new DetectionRule { Name = e, Type = StringResources.DetectionNamespaceDeclaration });
            }
            foreach (string e in Settings.XPaths)
            {
                _detectionRules.Add(new DetectionRule { Name = e, Type = StringResources.DetectionXpathRuleType });
            }
            return _detectionRules;
        }
        #region DataGridView fuctions
        private void SetupGrid()
        {
            _source = new BindingSource();
            detectionRulesGrid.DataSource = _source;
            // With column generation off, only the two columns added below exist: type at index 0
            // and rule text at index 1. The ColumnIndex checks elsewhere rely on this.
            detectionRulesGrid.AutoGenerateColumns = false;

            AddRuleTypeColumn();
            AddRuleNameColumn();
        }

        private void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only shows messages. e.Cancel is never set, so the user can leave a row that failed
            // these checks; ValidateAllRules in Save is what blocks writing.
            ValidateCurrentlyEditedRule();
        }

        private void ValidateCurrentlyEditedRule()
        {
            var rule = _source.Current as DetectionRule;
            // Skips when there is no current row or bound rule, when the row is the grid's
            // new-entry row, or when the same row with the same text and type was checked last.
            if (detectionRulesGrid.CurrentRow == null || rule == null ||
                detectionRulesGrid.CurrentRow.IsNewRow || (_lastValidatedRow == detectionRulesGrid.CurrentRow.Index && _lastValidatedRowRule == rule.Name && _lastValidatedRowRuleType == rule.Type))
            {
                return;
            }

            DetectionRule newRule = null;
            // Builds a candidate from the cell's edited, possibly uncommitted, value plus the
            // other field from the bound rule. This way the check sees what the user typed before
            // it reaches the data source.
            if (detectionRulesGrid.CurrentCell.ColumnIndex == 0)
            {
                newRule = new DetectionRule { Name = rule.Name, Type = detectionRulesGrid.CurrentCell.EditedFormattedValue.ToString() };
            }
            if (detectionRulesGrid.CurrentCell.ColumnIndex == 1)
            {
                // When the rule text is edited on a row without a type, the row is checked as a
                // root element rule, the first choice in the type column.
                newRule = new DetectionRule
                {
                    Name = detectionRulesGrid.CurrentCell.EditedFormattedValue.ToString(),
                    Type = string.IsNullOrEmpty(rule.Type) ? StringResources.DetectionRootElementType : rule.Type
                };
            }

            if (newRule != null)
            {
                ValidateSetting(newRule);
            }

            // Recorded even when the current column is neither 0 nor 1; in that case the rule text
            // and type are stored as null.
            _lastValidatedRow = detectionRulesGrid.CurrentCell.RowIndex;
            _lastValidatedRowRule = newRule?.Name;
            _lastValidatedRowRuleType = newRule?.Type;
            UpdateRemoveButtonStatus();
        }

        public bool ValidateAllRules()
        {
            // Commits any cell still being edited, so the checks below see its value.
            detectionRulesGrid.EndEdit();

            // Only rows that have a type are checked for empty text. A row with text but no type
            // passes here and is later dropped by UpdateSettings.
            if (_detectionRules.Any(r => !string.IsNullOrEmpty(r.Type) && string.IsNullOrWhiteSpace(r.Name)))
            {
                MessageBox.Show(StringResources.EmptyDetectionRuleFound, StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }

            // Compares every rule with every other rule, so the cost grows with the square of the
            // row count. A match needs equal text and equal type, compared case-sensitively. So
            // 'doc' as a root element and 'doc' as a doctype are allowed, but two root element
            // rules 'doc' fail.
            if (_detectionRules.Any(r1 => _detectionRules.Count(r2 => r1.Name == r2.Name && r1.Type == r2.Type) > 1))
            {
                MessageBox.Show(StringResources.DuplicateDetectionRulesFound, StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return false;
            }

            return true;
        }

        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The type column is a combo box. Committing on the first dirty change writes the
            // chosen type at once, instead of when the cell loses focus.
            if (detectionRulesGrid.CurrentCell.ColumnIndex == 0 && detectionRulesGrid.IsCurrentCellDirty)
            {
                CommitChangesOnComboBox();
            }
        }
        private void CommitChangesOnComboBox()
        {
            // Nothing to commit when the binding source has no current rule.
            if (!(_source.Current is DetectionRule))
            {
                return;
            }

            detectionRulesGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void AddRuleTypeColumn()
        {
            var typecol = new DataGridViewComboBoxColumn();
            // These display strings are what DetectionRule.Type holds and what UpdateSettings
            // compares against, so the texts there and here have to match exactly.
            typecol.Items.Add(StringResources.DetectionRootElementType);
            typecol.Items.Add(StringResources.DetectionDoctypeDeclarationType);
            typecol.Items.Add(StringResources.DetectionNamespaceDeclaration);
            typecol.Items.Add(StringResources.DetectionSchemaLocationType);
            typecol.Items.Add(StringResources.DetectionXpathRuleType);

            typecol.DataPropertyName = "Type";
            typecol.HeaderText = StringResources.DetectionTypeColumnName;
            typecol.Name = "typeCol";
            typecol.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            typecol.FlatStyle = FlatStyle.Flat;
            // NullValue shows a prompt in cells whose Type is null, such as the new-entry row.
            var style = new DataGridViewCellStyle { NullValue = StringResources.DetectionClickHereToEnterType };
            typecol.DefaultCellStyle = style;
            detectionRulesGrid.Columns.Add(typecol);
        }

        private void AddRuleNameColumn()
        {
            var ruleCol = new DataGridViewTextBoxColumn();
            ruleCol.DataPropertyName = "Name";
            ruleCol.HeaderText = StringResources.ParserRulesRuleColumn;
            ruleCol.Name = "ruleCol";
            var ruleStyle = new DataGridViewCellStyle { NullValue = StringResources.DetectionClickHereToEnterRule };
            ruleCol.DefaultCellStyle = ruleStyle;
            detectionRulesGrid.Columns.Add(ruleCol);
        }

        private void ValidateSetting(DetectionRule ruleToValidate)
        {
            // An empty text or a missing type ends the checks after one message. The XPath
            // namespace warning does not stop the duplicate check, and none of these messages
            // cancel the edit.
            if (string.IsNullOrWhiteSpace(ruleToValidate.Name))
            {
                MessageBox.Show(StringResources.DetectionSetNameForDetectionRule, StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return;
            }

            if (string.IsNullOrEmpty(ruleToValidate.Type))
            {
                MessageBox.Show(StringResources.DetectionSetTypeForDetectionRule, StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
                return;
            }

            if (ruleToValidate.Type == StringResources.DetectionXpathRuleType)
            {
                ShowWarningForAnyUnmappedNamespace(ruleToValidate.Name);
            }

            ValidateRuleIsNotDuplicate(ruleToValidate);
        }
        private void ValidateRuleIsNotDuplicate(DetectionRule currentEditedDetectionRule)
        {
            // Counts matches in the bound list, which can already hold the edited row. More than
            // one match means another row has the same text and type.
            if (_detectionRules.Count(r => r.Name == currentEditedDetectionRule.Name && r.Type == currentEditedDetectionRule.Type) > 1)
            {
                MessageBox.Show(StringResources.DetectionRuleWithSameNameHasBeenAdded, StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK);
            }
        }

        public void SetNamespaceSettings(XmlNamespaceSettings value)
        {
            // Must be set before an XPath rule is validated for its prefixes to count as mapped.
            // If it is left null, every prefix in an XPath draws the warning.
            _xmlNamespaceSettings = value;
        }

        private void ShowWarningForAnyUnmappedNamespace(string xpath)
        {
            var tokenizer = new XpathTokenizer();
            var tokens = tokenizer.Tokenize(xpath);
            // Prefixes named 'xmlns' are ignored, and duplicates are removed so each missing
            // prefix is named once.
            var namespacePrefixes = tokens.Where(t => t.TokenType == TokenType.Prefix && t.Value!="xmlns").Select(t => t.Value).Distinct();
            var availableNamespacPrefixes = _xmlNamespaceSettings?.Namespaces?.Select(x => x.Prefix) ?? Enumerable.Empty<string>();

            // Example: '/a:root/b:item' with only prefix 'a' mapped leaves 'b', and the warning
            // lists 'b'. This is a warning only and never blocks the rule.
            var problematicPrefixes = namespacePrefixes.Except(availableNamespacPrefixes).ToList();
            if (problematicPrefixes.Count > 0)
            {
                var problematicPrefixString = string.Join(", ", problematicPrefixes);
                MessageBox.Show(string.Format(StringResources.DetectionXPathNamespaceMappingWarningMessage, problematicPrefixString),
                    StringResources.DetectionXPathNamespaceMappingWarningTitle, MessageBoxButtons.OK);
            }
        }
        private void detectionRulesGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // A single click starts editing. For the type column the combo list also opens at
                // once, so a type can be picked without a second click.
                detectionRulesGrid.BeginEdit(true);
                var t1 = detectionRulesGrid.EditingControl as DataGridViewComboBoxEditingControl;
                if (t1 != null)
                {
                    t1.DroppedDown = true;
                }
            }
            else if (e.ColumnIndex == 1)
            {
                detectionRulesGrid.BeginEdit(true);
            }
        }

        private void detectionRulesGrid_MouseUp(object sender, MouseEventArgs e)
        {
            var hitTestInfo = detectionRulesGrid.HitTest(e.X, e.Y);
            // A mouse-up anywhere other than a cell, such as empty grid space or a header, is
            // treated as leaving the row: the current rule is checked and its edit ended.
            if (hitTestInfo.Type != DataGridViewHitTestType.Cell)
            {
                UpdateRemoveButtonStatus();
                ValidateCurrentlyEditedRule();
                detectionRulesGrid.EndEdit();
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            int rowIndex = GetSelectedRowIndex();
            // The last grid row is the placeholder for new entries, so the range excludes it.
            if (rowIndex >= 0 && rowIndex < detectionRulesGrid.RowCount-1)
            {
                detectionRulesGrid.EndEdit();
                _source.RemoveAt(rowIndex);
            }
            // Reset so that a rule which shifts into the freed index is checked again instead of
            // being skipped as already validated.
            _lastValidatedRow = -1;
        }

        private void detectionRulesGrid_SelectionChanged(object sender, EventArgs e)
        {
            UpdateRemoveButtonStatus();
        }
        
        private void UpdateRemoveButtonStatus()
        {
            int rowIndex = GetSelectedRowIndex();
            // Enabled only when a single row is selected and it is not the trailing new-entry row.
            removeButton.Enabled = (rowIndex >= 0 && rowIndex < detectionRulesGrid.RowCount-1);
        }

        private int GetSelectedRowIndex()
        {
            // MultiSelect is off, so a count other than one means no row is selected.
            if (detectionRulesGrid.SelectedRows.Count != 1)
            {
                return -1;
            }
            return detectionRulesGrid.SelectedRows[0].Index;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the group box, layout panel, grid, label and remove button, applies layout from
        /// the resource file, and wires the grid and button events handled above.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FileTypeDetectionControl));
            groupBox1 = new GroupBox();
            tableLayoutPanel4 = new TableLayoutPanel();
            detectionRulesGrid = new DataGridView();
            label1 = new Label();
            removeButton = new Button();
            groupBox1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((ISupportInitialize)detectionRulesGrid).BeginInit();
            SuspendLayout();

            groupBox1.Controls.Add(tableLayoutPanel4);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;

            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(detectionRulesGrid, 0, 2);
            tableLayoutPanel4.Controls.Add(label1, 0, 0);
            tableLayoutPanel4.Controls.Add(removeButton, 1, 2);
            tableLayoutPanel4.Name = "tableLayoutPanel4";

            detectionRulesGrid.AllowUserToOrderColumns = true;
            detectionRulesGrid.AllowUserToResizeRows = false;
            detectionRulesGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            detectionRulesGrid.BackgroundColor = SystemColors.ControlLightLight;
            detectionRulesGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(detectionRulesGrid, "detectionRulesGrid");
            detectionRulesGrid.MultiSelect = false;
            detectionRulesGrid.Name = "detectionRulesGrid";
            detectionRulesGrid.RowHeadersVisible = false;
            detectionRulesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            detectionRulesGrid.CellClick += detectionRulesGrid_CellClick;
            detectionRulesGrid.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
            detectionRulesGrid.RowValidating += OnRowValidating;
            detectionRulesGrid.SelectionChanged += detectionRulesGrid_SelectionChanged;
            detectionRulesGrid.MouseUp += detectionRulesGrid_MouseUp;

            resources.ApplyResources(label1, "label1");
            tableLayoutPanel4.SetColumnSpan(label1, 2);
            label1.Name = "label1";

            resources.ApplyResources(removeButton, "removeButton");
            removeButton.Name = "removeButton";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += removeButton_Click;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "FileTypeDetectionControl";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((ISupportInitialize)detectionRulesGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
