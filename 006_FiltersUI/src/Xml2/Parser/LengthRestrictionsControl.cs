/*
 * Edits a minimum and a maximum length in two text boxes and maps them to and from one
 * XmlAdvancedTagProperties object. Setting AdvancedTagProperties fills the boxes from the object.
 * Reading it writes the trimmed box texts into that same held object and returns it, so the
 * object's other values pass through as they were. The two validate methods parse the boxes
 * through IsLength, where blank means no limit. When a check fails, ShowError shows a warning and
 * moves focus to the box at fault.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Filters.UI.Xml2.Parser
{
    /// <summary>
    /// The minimum and maximum length of a structure rule's text: each a whole number, or empty for no limit. The
    /// XPath results of the properties are kept as they are.
    /// </summary>
    public class LengthRestrictionsControl : UserControl
    {
        /// <summary>
        /// Starts as a fresh instance so the getter works before any set. The getter changes and
        /// returns this one object each time.
        /// </summary>
        private XmlAdvancedTagProperties _advancedTagProperties = new XmlAdvancedTagProperties();
        private GroupBox _groupBox;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _minimumLengthLabel;
        private TextBox _minimumLengthTextBox;
        private Label _maximumLengthLabel;
        private TextBox _maximumLengthTextBox;

        public LengthRestrictionsControl()
        {
            InitializeComponent();
        }

        /// <summary>The properties with the lengths as the boxes hold them.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XmlAdvancedTagProperties AdvancedTagProperties
        {
            get
            {
                _advancedTagProperties.MinimumLength = _minimumLengthTextBox.Text.Trim();
                _advancedTagProperties.MaximumLength = _maximumLengthTextBox.Text.Trim();
                return _advancedTagProperties;
            }
            set
            {
                // A null value is replaced by a fresh object, so the getter never writes into
                // null.
                _advancedTagProperties = value ?? new XmlAdvancedTagProperties();
                // A null length shows as an empty box, which IsLength reads back as no limit.
                _minimumLengthTextBox.Text = _advancedTagProperties.MinimumLength ?? string.Empty;
                _maximumLengthTextBox.Text = _advancedTagProperties.MaximumLength ?? string.Empty;
            }
        }

        /// <summary>True when the minimum length is no whole number and a message told so.</summary>
        public bool ValidateMinLength()
        {
            // Returns false when the input is good, and the message shows only when parsing fails.
            // For example, "-3" or "abc" shows the message and returns true, while "" or " 12 "
            // returns false.
            return !IsLength(_minimumLengthTextBox.Text, out _) && ShowError(StringResources.InvalidLengthRestrictionValue, _minimumLengthTextBox);
        }

        /// <summary>True when the maximum length is no whole number, or below the minimum, and a message told so.</summary>
        public bool ValidateMaxLength()
        {
            if (!IsLength(_maximumLengthTextBox.Text, out var maximum))
            {
                return ShowError(StringResources.InvalidLengthRestrictionValue, _maximumLengthTextBox);
            }
            // The range check runs only when the maximum is a valid number. A blank maximum, or a
            // blank or invalid minimum, skips the check and returns false. For example, a minimum
            // of "10" and a maximum of "5" gives 5 < 10, so the range message shows and the method
            // returns true.
            return IsLength(_minimumLengthTextBox.Text, out var minimum) && minimum.HasValue && maximum.HasValue && maximum < minimum
                && ShowError(StringResources.InvalidLengthRange, _maximumLengthTextBox);
        }

        /// <summary>
        /// Blank or all-whitespace text is valid and yields a null length. Other text must parse,
        /// once trimmed, as an int of 0 or more. A value too large for int, such as "99999999999",
        /// fails TryParse and returns false.
        /// </summary>
        private static bool IsLength(string text, out int? length)
        {
            length = null;
            if (text.Trim().Length == 0)
            {
                return true;
            }
            if (int.TryParse(text.Trim(), out var value) && value >= 0)
            {
                length = value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always returns true, so callers can chain it after &amp;&amp; as their failure result.
        /// </summary>
        private bool ShowError(string message, TextBox textBox)
        {
            MessageBox.Show(this, message, StringResources.CannotBeEmptyTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            textBox.Focus();
            return true;
        }

        private void InitializeComponent()
        {
            _groupBox = new GroupBox();
            _tableLayoutPanel = new TableLayoutPanel();
            _minimumLengthLabel = new Label();
            _minimumLengthTextBox = new TextBox();
            _maximumLengthLabel = new Label();
            _maximumLengthTextBox = new TextBox();
            _groupBox.SuspendLayout();
            _tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // _groupBox
            _groupBox.Controls.Add(_tableLayoutPanel);
            _groupBox.Dock = DockStyle.Fill;
            _groupBox.Name = "_groupBox";
            _groupBox.Text = "Length restrictions";
            // _tableLayoutPanel
            _tableLayoutPanel.ColumnCount = 4;
            _tableLayoutPanel.RowCount = 1;
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Controls.Add(_minimumLengthLabel, 0, 0);
            _tableLayoutPanel.Controls.Add(_minimumLengthTextBox, 1, 0);
            _tableLayoutPanel.Controls.Add(_maximumLengthLabel, 2, 0);
            _tableLayoutPanel.Controls.Add(_maximumLengthTextBox, 3, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            // _minimumLengthLabel
            _minimumLengthLabel.Anchor = AnchorStyles.Left;
            _minimumLengthLabel.AutoSize = true;
            _minimumLengthLabel.Name = "_minimumLengthLabel";
            _minimumLengthLabel.Text = "Minimum length:";
            // _minimumLengthTextBox
            _minimumLengthTextBox.Name = "_minimumLengthTextBox";
            _minimumLengthTextBox.Width = 80;
            // _maximumLengthLabel
            _maximumLengthLabel.Anchor = AnchorStyles.Left;
            _maximumLengthLabel.AutoSize = true;
            _maximumLengthLabel.Name = "_maximumLengthLabel";
            _maximumLengthLabel.Text = "Maximum length:";
            // _maximumLengthTextBox
            _maximumLengthTextBox.Name = "_maximumLengthTextBox";
            _maximumLengthTextBox.Width = 80;
            // LengthRestrictionsControl
            Controls.Add(_groupBox);
            Name = "LengthRestrictionsControl";
            Size = new System.Drawing.Size(460, 56);
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            _groupBox.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
