/*
 * A dialog that edits one EmbeddedProcessorRule. It pairs an XPath selector, chosen in a combo box
 * or typed when the constructor allows it, with a processor chosen in an
 * EmbeddedProcessorIdComboBox. The caller sets the properties, calls InitializeComboBoxes and then
 * shows the form. On OK, the button handler checks the selector and writes both choices into the
 * same EmbeddedProcessor object. Any other button leaves that object untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Filters.UI.Xml2.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Template
{
    /// <summary>
    /// Adds or edits the mapping of a structure rule's XPath to the file type that processes the embedded content of
    /// its nodes. The XPath is picked from the rules without a processor, or typed in where the page allows it.
    /// </summary>
    public class AddEditEmbeddedContentDataForm : Form
    {
        private readonly DialogMode _dialogMode;
        /// <summary>
        /// When true the selector box is editable; when false only listed selectors can be picked.
        /// </summary>
        private readonly bool _insertXPathSelector;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _parserRuleLabel;
        private ComboBox _parserRuleComboBox;
        private Label _processorLabel;
        private EmbeddedProcessorIdComboBox _processorComboBox;
        private ButtonPanel _buttonPanel;

        public AddEditEmbeddedContentDataForm(DialogMode dialogMode, bool insertXPathSelector)
        {
            _dialogMode = dialogMode;
            _insertXPathSelector = insertXPathSelector;
            InitializeComponent();
            Text = dialogMode == DialogMode.Add ? StringResources.AddEmbeddedContentProcessor : StringResources.EditEmbeddedContentProcessor;
        }

        /// <summary>
        /// Write-only. InitializeComboBoxes reads it and treats null as an empty list.
        /// </summary>
        public IList<string> SubContentFileTypeConfigurationIds { private get; set; }

        /// <summary>The structure rules that have no processor yet.</summary>
        public List<XmlParserTranslateRule> ParserRules { private get; set; }

        /// <summary>The mapping edited; OK writes the choices into it.</summary>
        public EmbeddedProcessorRule EmbeddedProcessor { get; set; }

        /// <summary>The regex match rules of the file type (the embedded content of document structures).</summary>
        public IList<MatchRule> RegexMatchRules { private get; set; }

        /// <summary>The mappings the page holds; an XPath is mapped once.</summary>
        public List<EmbeddedProcessorRule> CreatedEmbeddedProcessorRules { private get; set; }

        /// <summary>
        /// Lists the given rule (when editing) and the rules without a processor, and selects the mapping's XPath and
        /// processor. EmbeddedProcessor and SubContentFileTypeConfigurationIds must be set first.
        /// </summary>
        public void InitializeComboBoxes(XmlParserTranslateRule parserRule)
        {
            _parserRuleComboBox.Items.Clear();
            // Selectors are listed in this order: the rule passed in, the mapping's current
            // selector, then the free rules. Nulls and empty strings are dropped, and duplicates
            // keep their first place. For example, "a", "a" and the rules "b" and "a" list as "a",
            // "b".
            var selectors = new[] { parserRule?.XPathSelector, EmbeddedProcessor.ParserRuleXPathSelector }
                .Concat((ParserRules ?? new List<XmlParserTranslateRule>()).Select(rule => rule.XPathSelector))
                .Where(selector => !string.IsNullOrEmpty(selector)).Distinct();
            foreach (var selector in selectors)
            {
                _parserRuleComboBox.Items.Add(selector);
            }

            // A null or empty current selector leaves the text empty, and the first listed
            // selector is then preselected.
            _parserRuleComboBox.Text = EmbeddedProcessor.ParserRuleXPathSelector ?? string.Empty;
            if (_parserRuleComboBox.Text.Length == 0 && _parserRuleComboBox.Items.Count > 0)
            {
                _parserRuleComboBox.SelectedIndex = 0;
            }
            // Null ids are passed on as an empty list.
            _processorComboBox.Initialize(SubContentFileTypeConfigurationIds ?? new List<string>(), EmbeddedProcessor.EmbeddedProcessorId);
        }

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            // Only OK is validated; any other button returns without touching EmbeddedProcessor.
            if (buttonType != Buttons.OK)
            {
                return;
            }

            var selector = _parserRuleComboBox.Text.Trim();
            // The trimmed selector is compared exactly, case included, with the mappings the page
            // holds. When editing, the mapping being edited is skipped by reference, so keeping
            // its own selector passes the check.
            var mappedElsewhere = (CreatedEmbeddedProcessorRules ?? new List<EmbeddedProcessorRule>())
                .Any(rule => rule.ParserRuleXPathSelector == selector && !(_dialogMode == DialogMode.Edit && ReferenceEquals(rule, EmbeddedProcessor)));
            if (selector.Length == 0 || mappedElsewhere)
            {
                MessageBox.Show(this, selector.Length == 0 ? StringResources.XPathEmptyMessage : StringResources.XPathRuleAlreadyExists,
                    StringResources.XPathEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A rejected OK leaves DialogResult at None and returns before anything is
                // written.
                DialogResult = DialogResult.None;
                return;
            }

            // Reached only after both checks pass, and stores the trimmed selector.
            EmbeddedProcessor.ParserRuleXPathSelector = selector;
            EmbeddedProcessor.EmbeddedProcessorId = _processorComboBox.SelectedFileTypeId;
        }

        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            _parserRuleLabel = new Label();
            _parserRuleComboBox = new ComboBox();
            _processorLabel = new Label();
            _processorComboBox = new EmbeddedProcessorIdComboBox();
            _buttonPanel = new ButtonPanel();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // _tableLayoutPanel
            _tableLayoutPanel.ColumnCount = 2;
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.RowCount = 2;
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Padding = new Padding(8);
            _tableLayoutPanel.Controls.Add(_parserRuleLabel, 0, 0);
            _tableLayoutPanel.Controls.Add(_parserRuleComboBox, 1, 0);
            _tableLayoutPanel.Controls.Add(_processorLabel, 0, 1);
            _tableLayoutPanel.Controls.Add(_processorComboBox, 1, 1);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // _parserRuleLabel
            _parserRuleLabel.Anchor = AnchorStyles.Left;
            _parserRuleLabel.AutoSize = true;
            _parserRuleLabel.Name = "_parserRuleLabel";
            _parserRuleLabel.Text = StringResources.ParserRulesRuleColumn + ":";
            // _parserRuleComboBox
            _parserRuleComboBox.Dock = DockStyle.Fill;
            _parserRuleComboBox.DropDownStyle = _insertXPathSelector ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            _parserRuleComboBox.Name = "_parserRuleComboBox";
            // _processorLabel
            _processorLabel.Anchor = AnchorStyles.Left;
            _processorLabel.AutoSize = true;
            _processorLabel.Name = "_processorLabel";
            _processorLabel.Text = StringResources.EmbeddedContentProcessor_Name + ":";
            // _processorComboBox
            _processorComboBox.Dock = DockStyle.Fill;
            _processorComboBox.Name = "_processorComboBox";
            // _buttonPanel
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
            // AddEditEmbeddedContentDataForm
            ClientSize = new System.Drawing.Size(460, 120);
            Controls.Add(_tableLayoutPanel);
            Controls.Add(_buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddEditEmbeddedContentDataForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
