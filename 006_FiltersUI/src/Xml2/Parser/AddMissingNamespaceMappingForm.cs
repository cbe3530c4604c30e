/*
 * Modal prompt for the URI to map to a given prefix. The prefix is only shown in the description
 * text. OK with a blank URI keeps the form open, and any other button leaves NamespaceUri null.
 */
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// Asks for the namespace URI of a prefix that a new XPath rule uses and no mapping has yet.
    /// </summary>
    public class AddMissingNamespaceMappingForm : Form
    {
        private readonly string _prefix;
        private Label _descriptionLabel;
        private Label _uriLabel;
        private TextBox _uriTextBox;
        private ButtonPanel _buttonPanel;

        public AddMissingNamespaceMappingForm(string prefix)
        {
            _prefix = prefix;
            InitializeComponent();
        }

        /// <summary>The trimmed URI; set when the dialog closes with OK.</summary>
        public string NamespaceUri { get; private set; }

        /// <summary>
        /// Buttons other than OK fall through, so NamespaceUri keeps its previous value, which is
        /// null on a new form.
        /// </summary>
        private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
        {
            if (buttonType != Buttons.OK)
            {
                return;
            }

            // A URI made only of spaces counts as empty.
            if (_uriTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, StringResources.NamespacesEnterValueForUri, StringResources.CannotBeEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Resetting DialogResult to None stops the form from closing with OK, so the user
                // can correct the entry.
                DialogResult = DialogResult.None;
                return;
            }

            NamespaceUri = _uriTextBox.Text.Trim();
        }

        private void InitializeComponent()
        {
            _descriptionLabel = new Label();
            _uriLabel = new Label();
            _uriTextBox = new TextBox();
            _buttonPanel = new ButtonPanel();
            SuspendLayout();
            // _descriptionLabel
            _descriptionLabel.AutoSize = true;
            _descriptionLabel.Location = new System.Drawing.Point(12, 12);
            _descriptionLabel.Name = "_descriptionLabel";
            _descriptionLabel.Text = StringResources.ProvideNsMappings + ": " + _prefix;
            // _uriLabel
            _uriLabel.AutoSize = true;
            _uriLabel.Location = new System.Drawing.Point(12, 43);
            _uriLabel.Name = "_uriLabel";
            _uriLabel.Text = StringResources.UriColumnName;
            // _uriTextBox
            _uriTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _uriTextBox.Location = new System.Drawing.Point(100, 40);
            _uriTextBox.Name = "_uriTextBox";
            _uriTextBox.Size = new System.Drawing.Size(280, 20);
            // _buttonPanel
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
            // AddMissingNamespaceMappingForm
            ClientSize = new System.Drawing.Size(392, 110);
            Controls.Add(_descriptionLabel);
            Controls.Add(_uriLabel);
            Controls.Add(_uriTextBox);
            Controls.Add(_buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddMissingNamespaceMappingForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringResources.ProvideNsMappingTitle;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
