/*
 * Edits one entity-to-character mapping in a dialog whose OK button follows validation. Each
 * change in either text box runs UpdateOkButton, which asks InputError for the first problem,
 * shows it and enables OK only when there is none. UnicodeValue turns decimal or hex text into a
 * code from 1 to 65535. Callers read EntityName and UnicodeValue after OK, and may set
 * EntityNameAlreadyExists to refuse duplicates.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Filters.UI.Html.Entities
{
    /// <summary>
    /// Asks for an entity mapping: the entity name and the Unicode value of its character (decimal, or hexadecimal
    /// after "x" or "0x", e.g. 169 or xA9 for '©'). OK is enabled only while the input is valid; the problem is
    /// shown above the buttons otherwise.
    /// </summary>
    public class AddEditEntityMappingForm : Form
    {
        /// <summary>
        /// A name is a letter followed by any letters, digits, dots, hyphens or underscores; e.g.
        /// "nbsp" and "my.ent-1" match, "1st" does not.
        /// </summary>
        private static readonly Regex EntityNamePattern = new Regex(@"^[A-Za-z][A-Za-z0-9._-]*$");

        private Label _nameLabel;
        private TextBox _nameTextBox;
        private Label _valueLabel;
        private TextBox _valueTextBox;
        private Label _errorLabel;
        private Button _okButton;
        private Button _cancelButton;

        public AddEditEntityMappingForm()
        {
            InitializeComponent();
            // Runs once so an empty dialog opens with OK disabled and the empty-fields message
            // shown.
            UpdateOkButton(null, EventArgs.Empty);
        }

        public AddEditEntityMappingForm(string entityName, char unicodeChar)
            : this()
        {
            _nameTextBox.Text = entityName;
            // The character is shown as its decimal code, e.g. '©' becomes "169"; setting the text
            // fires TextChanged and revalidates.
            _valueTextBox.Text = ((int)unicodeChar).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tells whether another mapping already has the name; a name it accepts is refused.
        /// </summary>
        public Func<string, bool> EntityNameAlreadyExists { get; set; }

        public string EntityName => _nameTextBox.Text.Trim();

        /// <summary>
        /// The Unicode value entered, or -1 when it is no value of a character.
        /// </summary>
        public int UnicodeValue
        {
            get
            {
                var text = _valueTextBox.Text.Trim();
                // "0x" is tested before "x" so that both prefixes are stripped whole; e.g. "xA9"
                // and "0xA9" both yield hex "A9", which is 169, while "169" stays decimal.
                var hex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text.Substring(2)
                    : text.StartsWith("x", StringComparison.OrdinalIgnoreCase) ? text.Substring(1) : null;
                int value;
                var parsed = hex != null
                    ? int.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
                    : int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value);
                // Parse failures, zero and anything above 65535 give -1; NumberStyles.None rejects
                // signs and inner spaces, so "-5" and "1 2" fail.
                return parsed && value > 0 && value <= char.MaxValue ? value : -1;
            }
        }

        private string InputError()
        {
            // Checks run in order and the first failure wins, so an empty box is reported before a
            // bad name, and the duplicate check runs only on otherwise valid input.
            if (EntityName.Length == 0 || _valueTextBox.Text.Trim().Length == 0)
            {
                return StringResources.EmtpyTextFieldsDialogTitle;
            }
            if (!EntityNamePattern.IsMatch(EntityName))
            {
                return "The entity name must start with a letter and hold only letters, digits, '.', '-' and '_'.";
            }
            if (UnicodeValue < 0)
            {
                return "The Unicode value must be a number from 1 to 65535 (decimal, or hexadecimal after x).";
            }
            if (EntityNameAlreadyExists != null && EntityNameAlreadyExists(EntityName))
            {
                return StringResources.DuplicateEntityNameInList;
            }
            return string.Empty;
        }

        private void UpdateOkButton(object sender, EventArgs e)
        {
            _errorLabel.Text = InputError();
            _okButton.Enabled = _errorLabel.Text.Length == 0;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The duplicate check is set after construction.
            UpdateOkButton(null, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            _nameLabel = new Label();
            _nameTextBox = new TextBox();
            _valueLabel = new Label();
            _valueTextBox = new TextBox();
            _errorLabel = new Label();
            _okButton = new Button();
            _cancelButton = new Button();
            SuspendLayout();
            // _nameLabel
            _nameLabel.AutoSize = true;
            _nameLabel.Location = new System.Drawing.Point(12, 15);
            _nameLabel.Name = "_nameLabel";
            _nameLabel.Text = "Entity name:";
            // _nameTextBox
            _nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _nameTextBox.Location = new System.Drawing.Point(110, 12);
            _nameTextBox.Name = "_nameTextBox";
            _nameTextBox.Size = new System.Drawing.Size(230, 20);
            _nameTextBox.TextChanged += UpdateOkButton;
            // _valueLabel
            _valueLabel.AutoSize = true;
            _valueLabel.Location = new System.Drawing.Point(12, 43);
            _valueLabel.Name = "_valueLabel";
            _valueLabel.Text = "Unicode value:";
            // _valueTextBox
            _valueTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _valueTextBox.Location = new System.Drawing.Point(110, 40);
            _valueTextBox.Name = "_valueTextBox";
            _valueTextBox.Size = new System.Drawing.Size(230, 20);
            _valueTextBox.TextChanged += UpdateOkButton;
            // _errorLabel
            _errorLabel.ForeColor = System.Drawing.Color.Firebrick;
            _errorLabel.Location = new System.Drawing.Point(12, 68);
            _errorLabel.Name = "_errorLabel";
            _errorLabel.Size = new System.Drawing.Size(328, 32);
            // _okButton
            _okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _okButton.DialogResult = DialogResult.OK;
            _okButton.Location = new System.Drawing.Point(184, 106);
            _okButton.Name = "_okButton";
            _okButton.Text = "OK";
            // _cancelButton
            _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.Location = new System.Drawing.Point(265, 106);
            _cancelButton.Name = "_cancelButton";
            _cancelButton.Text = "Cancel";
            // AddEditEntityMappingForm
            ClientSize = new System.Drawing.Size(352, 140);
            Controls.Add(_nameLabel);
            Controls.Add(_nameTextBox);
            Controls.Add(_valueLabel);
            Controls.Add(_valueTextBox);
            Controls.Add(_errorLabel);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
            AcceptButton = _okButton;
            CancelButton = _cancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddEditEntityMappingForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
