/*
 * Modal prompt for a single namespace prefix. OK accepts only a non-empty XML name with no colon,
 * and stores it trimmed in PrefixToAdd. Invalid input shows a warning and keeps the form open.
 */
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// Asks for the namespace prefix to put before the element names of an XPath rule.
    /// </summary>
    public class AddNamespacePrefixForm : Form
    {
        private Label _prefixLabel;
        private TextBox _prefixTextBox;
        private ButtonPanel _buttonPanel;

        public AddNamespacePrefixForm()
        {
            InitializeComponent();
        }

        /// <summary>The trimmed prefix; set when the dialog closes with OK, else null.</summary>
        public string PrefixToAdd { get; private set; }

        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            if (buttonType != Buttons.OK)
            {
                return;
            }

            var prefix = _prefixTextBox.Text.Trim();
            // A colon is rejected here because ElementNameValidation allows one. For example,
            // "ns1" passes, while "a:b" and "1ns" fail because a name cannot start with a digit.
            // Empty input gets the same message.
            if (prefix.Length == 0 || prefix.Contains(":") || !ElementNameValidation.IsValid(prefix))
            {
                MessageBox.Show(this, StringResources.NamespacesPrefixHasInvalidCharacters, StringResources.CannotBeEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // With DialogResult set to None the OK click does not close the form, and
                // PrefixToAdd stays unset.
                DialogResult = DialogResult.None;
                return;
            }

            PrefixToAdd = prefix;
        }

        private void InitializeComponent()
        {
            _prefixLabel = new Label();
            _prefixTextBox = new TextBox();
            _buttonPanel = new ButtonPanel();
            SuspendLayout();
            // _prefixLabel
            _prefixLabel.AutoSize = true;
            _prefixLabel.Location = new System.Drawing.Point(12, 15);
            _prefixLabel.Name = "_prefixLabel";
            _prefixLabel.Text = StringResources.PrefixColumnName;
            // _prefixTextBox
            _prefixTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _prefixTextBox.Location = new System.Drawing.Point(100, 12);
            _prefixTextBox.Name = "_prefixTextBox";
            _prefixTextBox.Size = new System.Drawing.Size(200, 20);
            // _buttonPanel
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
            // AddNamespacePrefixForm
            ClientSize = new System.Drawing.Size(312, 88);
            Controls.Add(_prefixLabel);
            Controls.Add(_prefixTextBox);
            Controls.Add(_buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddNamespacePrefixForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringResources.ProvideNsMappingTitle;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
