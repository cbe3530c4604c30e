/*
 * Two labelled text boxes, laid out in a two-row table, take an element name and an attribute
 * name. The names are read and written through the INameSelectionControl get and set methods,
 * which also set the anchor and dock. Each change to the attribute box is passed on through
 * AttributeNameTextChanged with the box's current text.
 */
using System;
using System.Windows.Forms;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// The plain element and attribute name input of the rule dialog (without import metadata to choose from).
    /// </summary>
    public class NameSelectionInputControl : UserControl, INameSelectionControl
    {
        private TableLayoutPanel _tableLayoutPanel;
        private Label _elementNameLabel;
        private TextBox _elementNameTextBox;
        private Label _attributeNameLabel;
        private TextBox _attributeNameTextBox;

        /// <summary>
        /// Raised on each text change of the attribute box, including a change made by
        /// SetAttributeName. When nothing is subscribed, the raise is skipped.
        /// </summary>
        public event Action<string> AttributeNameTextChanged;

        public NameSelectionInputControl()
        {
            InitializeComponent();
        }

        public string GetElementName() => _elementNameTextBox.Text;

        public void SetElementName(string value) => _elementNameTextBox.Text = value;

        public string GetAttributeName() => _attributeNameTextBox.Text;

        public void SetAttributeName(string value) => _attributeNameTextBox.Text = value;

        public void SetAnchor(AnchorStyles anchorStyles) => Anchor = anchorStyles;

        public void SetDock(DockStyle dockStyle) => Dock = dockStyle;

        private void InitializeComponent()
        {
            _tableLayoutPanel = new TableLayoutPanel();
            _elementNameLabel = new Label();
            _elementNameTextBox = new TextBox();
            _attributeNameLabel = new Label();
            _attributeNameTextBox = new TextBox();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // _tableLayoutPanel
            _tableLayoutPanel.ColumnCount = 2;
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanel.RowCount = 2;
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Controls.Add(_elementNameLabel, 0, 0);
            _tableLayoutPanel.Controls.Add(_elementNameTextBox, 1, 0);
            _tableLayoutPanel.Controls.Add(_attributeNameLabel, 0, 1);
            _tableLayoutPanel.Controls.Add(_attributeNameTextBox, 1, 1);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // _elementNameLabel
            _elementNameLabel.Anchor = AnchorStyles.Left;
            _elementNameLabel.AutoSize = true;
            _elementNameLabel.Name = "_elementNameLabel";
            _elementNameLabel.Text = StringResources.ParserRulesElementColumn + ":";
            // _elementNameTextBox
            _elementNameTextBox.Dock = DockStyle.Fill;
            _elementNameTextBox.Name = "_elementNameTextBox";
            // _attributeNameLabel
            _attributeNameLabel.Anchor = AnchorStyles.Left;
            _attributeNameLabel.AutoSize = true;
            _attributeNameLabel.Name = "_attributeNameLabel";
            _attributeNameLabel.Text = StringResources.ParserRulesAttributeColumn + ":";
            // _attributeNameTextBox
            _attributeNameTextBox.Dock = DockStyle.Fill;
            _attributeNameTextBox.Name = "_attributeNameTextBox";
            _attributeNameTextBox.TextChanged += (sender, e) => AttributeNameTextChanged?.Invoke(_attributeNameTextBox.Text);
            // NameSelectionInputControl
            Controls.Add(_tableLayoutPanel);
            Name = "NameSelectionInputControl";
            Size = new System.Drawing.Size(460, 56);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
