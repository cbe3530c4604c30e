/*
 * Edits one match rule in a modal dialog through a working copy. The constructor copies the
 * caller's rule into _edited and fills the fields from it, and the Advanced dialog writes tag
 * properties into that copy. OK first copies the field values in and validates them; only on
 * success is everything copied back onto the caller's object. Cancel, or a failed validation,
 * leaves the caller's rule untouched.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Common.AdministrationUI;
using Filters.UI.Common.Processors.Logic;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Filters.UI.Common.Processors.WinUI
{
	/// <summary>
	/// Adds or edits one regex match rule: a placeholder expression, or the start and end
	/// expressions of a tag pair, and the tag properties. The rule is changed only when OK is
	/// pressed and MatchRuleValidator accepts the input.
	/// </summary>
	public class MatchRuleForm : Form
	{
		/// <summary>
		/// The caller's object. It is written once, by Copy on an accepted OK, so references held
		/// elsewhere, such as list rows, stay valid.
		/// </summary>
		private readonly MatchRule _rule;
		/// <summary>
		/// Working copy. Advanced results land here at once but reach _rule only through OK.
		/// </summary>
		private readonly MatchRule _edited;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _ruleTypeLabel;
		private ComboBox _ruleTypeComboBox;
		private Label _startTagLabel;
		private TextBox _startTagTextBox;
		private Label _endTagLabel;
		private TextBox _endTagTextBox;
		private CheckBox _ignoreCaseCheckBox;
		private CheckBox _translateCheckBox;
		private Button _advancedButton;
		private ButtonPanel _buttonPanel;

		public MatchRuleForm(MatchRule rule)
		{
			InitializeComponent();
			_rule = rule;
			// The dialog edits a copy, so Cancel leaves the rule as it was.
			_edited = Copy(rule, new MatchRule());
			_ruleTypeComboBox.Items.Add(new ComboboxItem<MatchRule.TagTypeOption>(MatchRule.TagTypeOption.Placeholder, StringResources.MatchRule_Placeholder));
			_ruleTypeComboBox.Items.Add(new ComboboxItem<MatchRule.TagTypeOption>(MatchRule.TagTypeOption.TagPair, StringResources.MatchRule_TagPair));
			// Only TagPair selects index 1; every other TagType shows as placeholder. Setting the
			// index raises SelectedIndexChanged, which sets the labels and enabled fields.
			_ruleTypeComboBox.SelectedIndex = rule.TagType == MatchRule.TagTypeOption.TagPair ? 1 : 0;
			_startTagTextBox.Text = rule.StartTagRegexValue;
			_endTagTextBox.Text = rule.EndTagRegexValue;
			_ignoreCaseCheckBox.Checked = rule.IgnoreCase;
			_translateCheckBox.Checked = rule.ContentTranslatable;
		}

		/// <summary>
		/// Copies exactly these ten properties and returns the target, so the constructor can build
		/// the copy in one expression.
		/// </summary>
		private static MatchRule Copy(MatchRule from, MatchRule to)
		{
			to.TagType = from.TagType;
			to.StartTagRegexValue = from.StartTagRegexValue;
			to.EndTagRegexValue = from.EndTagRegexValue;
			to.IgnoreCase = from.IgnoreCase;
			to.ContentTranslatable = from.ContentTranslatable;
			to.IsSoftBreak = from.IsSoftBreak;
			to.IsWordStop = from.IsWordStop;
			to.CanHide = from.CanHide;
			to.TextEquivalent = from.TextEquivalent;
			to.SegmentationHint = from.SegmentationHint;
			return to;
		}

		/// <summary>
		/// Copies the fields into the edited copy and returns the validator's message, or null.
		/// </summary>
		public string ValidateInput()
		{
			_edited.TagType = ((ComboboxItem<MatchRule.TagTypeOption>)_ruleTypeComboBox.SelectedItem).Value;
			_edited.StartTagRegexValue = _startTagTextBox.Text;
			// A placeholder keeps no end expression. For example, switching a tag pair to
			// placeholder stores null, and any text left in the disabled end box is dropped.
			_edited.EndTagRegexValue = _edited.TagType == MatchRule.TagTypeOption.TagPair ? _endTagTextBox.Text : null;
			_edited.IgnoreCase = _ignoreCaseCheckBox.Checked;
			_edited.ContentTranslatable = _translateCheckBox.Checked;
			return MatchRuleValidator.Validate(_edited);
		}

		private void _ruleTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 1 is the tag pair item, by the order the constructor adds them.
			var isTagPair = _ruleTypeComboBox.SelectedIndex == 1;
			_startTagLabel.Text = isTagPair ? StringResources.MatchRule_StartTag : StringResources.MatchRule_Placeholder;
			_endTagLabel.Enabled = _endTagTextBox.Enabled = _translateCheckBox.Enabled = isTagPair;
		}

		private void _advancedButton_Click(object sender, EventArgs e)
		{
			using (var form = new AdvancedTagPropertiesForm(_edited))
			{
				// For a tag pair the advanced form is told StartTag, not TagPair.
				form.TagType = _ruleTypeComboBox.SelectedIndex == 1 ? MatchRule.TagTypeOption.StartTag : MatchRule.TagTypeOption.Placeholder;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					_edited.IsSoftBreak = form.IsSoftBreak;
					_edited.IsWordStop = form.IsWordStop;
					_edited.CanHide = form.CanHide;
					_edited.TextEquivalent = form.TextEquivalent;
					_edited.SegmentationHint = form.SegmentationHint;
				}
			}
		}

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			if (buttonType != Buttons.OK)
			{
				return;
			}

			var error = ValidateInput();
			if (error != null)
			{
				MessageBox.Show(this, error, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// None keeps the dialog open so the expression can be corrected.
				DialogResult = DialogResult.None;
				return;
			}

			// Writes into the existing object rather than replacing it, which is how the calling
			// list sees the edit.
			Copy(_edited, _rule);
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_ruleTypeLabel = new Label();
			_ruleTypeComboBox = new ComboBox();
			_startTagLabel = new Label();
			_startTagTextBox = new TextBox();
			_endTagLabel = new Label();
			_endTagTextBox = new TextBox();
			_ignoreCaseCheckBox = new CheckBox();
			_translateCheckBox = new CheckBox();
			_advancedButton = new Button();
			_buttonPanel = new ButtonPanel();
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// _tableLayoutPanel
			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_ruleTypeLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_ruleTypeComboBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_startTagLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_startTagTextBox, 1, 1);
			_tableLayoutPanel.Controls.Add(_endTagLabel, 0, 2);
			_tableLayoutPanel.Controls.Add(_endTagTextBox, 1, 2);
			_tableLayoutPanel.Controls.Add(_ignoreCaseCheckBox, 1, 3);
			_tableLayoutPanel.Controls.Add(_translateCheckBox, 1, 4);
			_tableLayoutPanel.Controls.Add(_advancedButton, 1, 5);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_tableLayoutPanel.Padding = new Padding(8);
			_tableLayoutPanel.RowCount = 6;
			// labels and fields
			_ruleTypeLabel.Anchor = _startTagLabel.Anchor = _endTagLabel.Anchor = AnchorStyles.Left;
			_ruleTypeLabel.AutoSize = _startTagLabel.AutoSize = _endTagLabel.AutoSize = true;
			_ruleTypeLabel.Name = "_ruleTypeLabel";
			_ruleTypeLabel.Text = StringResources.MatchRule_RuleType;
			_startTagLabel.Name = "_startTagLabel";
			_startTagLabel.Text = StringResources.MatchRule_Placeholder;
			_endTagLabel.Name = "_endTagLabel";
			_endTagLabel.Text = StringResources.MatchRule_EndTag;
			_ruleTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_ruleTypeComboBox.Name = "_ruleTypeComboBox";
			_ruleTypeComboBox.SelectedIndexChanged += _ruleTypeComboBox_SelectedIndexChanged;
			_startTagTextBox.Dock = _endTagTextBox.Dock = DockStyle.Fill;
			_startTagTextBox.Name = "_startTagTextBox";
			_endTagTextBox.Name = "_endTagTextBox";
			_ignoreCaseCheckBox.AutoSize = _translateCheckBox.AutoSize = _advancedButton.AutoSize = true;
			_ignoreCaseCheckBox.Name = "_ignoreCaseCheckBox";
			_ignoreCaseCheckBox.Text = StringResources.MatchRule_IgnoreCase;
			_translateCheckBox.Name = "_translateCheckBox";
			_translateCheckBox.Text = StringResources.MatchRule_TranslateContent;
			_advancedButton.Name = "_advancedButton";
			_advancedButton.Text = StringResources.MatchRule_Advanced;
			_advancedButton.Click += _advancedButton_Click;
			// _buttonPanel
			_buttonPanel.Dock = DockStyle.Bottom;
			_buttonPanel.Name = "_buttonPanel";
			_buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
			// MatchRuleForm
			ClientSize = new System.Drawing.Size(440, 250);
			Controls.Add(_tableLayoutPanel);
			Controls.Add(_buttonPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "MatchRuleForm";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = StringResources.MatchRuleForm_Title;
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
