/*
 * Edits one QuickInsertSettings object in a dialog. The caller sets ShowTags, Elements,
 * ParentCollection and a non-null QuickInsert before the form loads. Load fills the type list,
 * copies the stored markup into both the tag and the text markup controls, and selects a type,
 * which decides the visible control. On OK, ValidateInput checks the name and the markup control
 * of the selected type. If that passes, UpdateQuickInsert writes a newly built MarkupDataSettings
 * into QuickInsert; if it fails, DialogResult is set to None so the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
	/// <summary>
	/// Adds or edits one quick insert: its name, description, toolbar flag and markup. Tag markup
	/// (a tag pair or a standalone tag) is offered only with ShowTags; text markup always. The
	/// quick insert is changed only when OK is pressed and the input is valid.
	/// </summary>
	public class AddEditQuickInsertDialog : Form
	{
		/// <summary>
		/// The order of these arrays is the order of the type list, with tag types ahead of text
		/// types.
		/// </summary>
		private static readonly QuickTagType[] TagTypes = { QuickTagType.TagPair, QuickTagType.StandAloneTag };
		private static readonly QuickTagType[] TextTypes = { QuickTagType.TextPair, QuickTagType.StandAloneText };

		private TableLayoutPanel _tableLayoutPanel;
		private Label _nameLabel;
		private TextBox _nameTextBox;
		private Label _descriptionLabel;
		private TextBox _descriptionTextBox;
		private CheckBox _toolbarCheckBox;
		private Label _typeLabel;
		private ComboBox _typeComboBox;
		private TagMarkupDataControl _tagMarkupDataControl;
		private TextMarkupDataControl _textMarkupDataControl;
		private ButtonPanel _buttonPanel;

		public AddEditQuickInsertDialog()
		{
			InitializeComponent();
		}

		public bool ShowTags { get; set; }

		public IElementInfo[] Elements { get; set; }

		/// <summary>
		/// The quick inserts of the page; a name must not be taken by another of them.
		/// </summary>
		public List<QuickInsertSettings> ParentCollection { get; set; }

		public QuickInsertSettings QuickInsert { get; set; }

		/// <summary>
		/// Load always selects an item, since text types are always added, so this has a value once
		/// the form is loaded.
		/// </summary>
		private QuickTagType SelectedType => ((ComboboxItem<QuickTagType>)_typeComboBox.SelectedItem).Value;

		private bool IsTag(QuickTagType type) => TagTypes.Contains(type);

		private bool IsStandalone(QuickTagType type) => type == QuickTagType.StandAloneTag || type == QuickTagType.StandAloneText;

		private void AddEditQuickInsertDialog_Load(object sender, EventArgs e)
		{
			// A quick insert without markup loads as a default MarkupDataSettings, so the fields
			// below can be read without null checks.
			var markup = QuickInsert.Markup ?? new MarkupDataSettings();
			foreach (var type in (ShowTags ? TagTypes : new QuickTagType[0]).Concat(TextTypes))
			{
				// The display text comes from the resource named "QuickTagType_" plus the enum
				// name, e.g. QuickTagType_TagPair.
				_typeComboBox.Items.Add(new ComboboxItem<QuickTagType>(type, StringResources.ResourceManager.GetString("QuickTagType_" + type)));
			}

			_nameTextBox.Text = QuickInsert.CommandName;
			_descriptionTextBox.Text = QuickInsert.Description;
			_toolbarCheckBox.Checked = QuickInsert.DisplayOnToolbar;

			// Elements go in before the element name, which the control looks up among them.
			_tagMarkupDataControl.Elements = Elements ?? new IElementInfo[0];
			_tagMarkupDataControl.FormattingGroupSettings = markup.Formatting ?? new FormattingGroupSettings();
			// Only tag markup that has element text is parsed into an element name and attributes;
			// otherwise these two are not set.
			if (markup.IsTag && !string.IsNullOrEmpty(markup.ElementText))
			{
				var element = QuickTagElementData.GetQuickTagElementData(markup.ElementText);
				_tagMarkupDataControl.ElementName = element.ElementName;
				_tagMarkupDataControl.Attributes = element.Attributes;
			}
			// Both markup controls are filled whatever the stored type, so switching the type
			// shows the stored values of the other kind too.
			_tagMarkupDataControl.TextEquivalent = markup.TextEquivalent;
			_tagMarkupDataControl.CanHide = markup.CanHide;
			_textMarkupDataControl.StartText = markup.StartText;
			_textMarkupDataControl.EndText = markup.EndText;

			// Tag markup that cannot be shown (ShowTags off) falls back to the first text type.
			var current = markup.IsTag
				? (markup.IsStandalone ? QuickTagType.StandAloneTag : QuickTagType.TagPair)
				: (markup.IsStandalone ? QuickTagType.StandAloneText : QuickTagType.TextPair);
			var item = _typeComboBox.Items.Cast<ComboboxItem<QuickTagType>>().FirstOrDefault(i => i.Value == current);
			// Setting SelectedItem raises SelectedIndexChanged, which shows the markup control for
			// that type.
			_typeComboBox.SelectedItem = item ?? _typeComboBox.Items[0];
		}

		private void _typeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			var type = SelectedType;
			_tagMarkupDataControl.Visible = IsTag(type);
			_textMarkupDataControl.Visible = !IsTag(type);
			// Both controls get the same standalone flag, whichever of them is visible.
			_tagMarkupDataControl.Standalone = _textMarkupDataControl.Standalone = IsStandalone(type);
		}

		/// <summary>
		/// Checks the input; with showMessage false nothing is shown and focus does not move.
		/// </summary>
		public bool ValidateInput(bool showMessage)
		{
			var name = _nameTextBox.Text.Trim();
			// The name is compared without case against the other quick inserts; QuickInsert
			// itself is skipped by reference. For example, "Bold" clashes with another quick
			// insert named "bold".
			var error = name.Length == 0 ? StringResources.AddEditQuickInsertDialog_Error_NoName
				: (ParentCollection ?? new List<QuickInsertSettings>()).Any(q => q != QuickInsert && string.Equals(q.CommandName, name, StringComparison.OrdinalIgnoreCase))
					? StringResources.AddEditQuickInsertDialog_Error_DuplicateName : null;
			if (error != null)
			{
				if (showMessage)
				{
					MessageBox.Show(this, error, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					_nameTextBox.Focus();
				}
				return false;
			}

			// Only the markup control of the selected type is checked; the hidden one is not
			// validated.
			return IsTag(SelectedType) ? _tagMarkupDataControl.ValidateInput(showMessage) : _textMarkupDataControl.ValidateInput(showMessage);
		}

		/// <summary>
		/// Writes the input into the quick insert.
		/// </summary>
		public void UpdateQuickInsert()
		{
			var type = SelectedType;
			QuickInsert.CommandName = _nameTextBox.Text.Trim();
			QuickInsert.Description = _descriptionTextBox.Text;
			QuickInsert.DisplayOnToolbar = _toolbarCheckBox.Checked;
			// The markup is built anew, so only the fields of the selected type are written and
			// the other fields of the old markup are dropped.
			var markup = new MarkupDataSettings { IsTag = IsTag(type), IsStandalone = IsStandalone(type) };
			if (markup.IsTag)
			{
				markup.ElementText = new QuickTagElementData(_tagMarkupDataControl.ElementName, _tagMarkupDataControl.Attributes).GetQuickTagElementText();
				markup.TextEquivalent = _tagMarkupDataControl.TextEquivalent;
				markup.CanHide = _tagMarkupDataControl.CanHide;
				// A standalone tag gets empty formatting; the formatting from the control is kept
				// only for a tag pair.
				markup.Formatting = markup.IsStandalone ? new FormattingGroupSettings() : _tagMarkupDataControl.FormattingGroupSettings;
			}
			else
			{
				markup.StartText = _textMarkupDataControl.StartText;
				// A standalone text stores no end text.
				markup.EndText = markup.IsStandalone ? null : _textMarkupDataControl.EndText;
			}
			QuickInsert.Markup = markup;
		}

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			if (buttonType != Buttons.OK)
			{
				return;
			}

			if (!ValidateInput(true))
			{
				// None keeps the dialog open so the input can be corrected.
				DialogResult = DialogResult.None;
				return;
			}

			// QuickInsert changes only here, after validation has passed, so Cancel leaves it
			// untouched.
			UpdateQuickInsert();
		}

		private void InitializeComponent()
		{
			_tableLayoutPanel = new TableLayoutPanel();
			_nameLabel = new Label();
			_nameTextBox = new TextBox();
			_descriptionLabel = new Label();
			_descriptionTextBox = new TextBox();
			_toolbarCheckBox = new CheckBox();
			_typeLabel = new Label();
			_typeComboBox = new ComboBox();
			_tagMarkupDataControl = new TagMarkupDataControl();
			_textMarkupDataControl = new TextMarkupDataControl();
			_buttonPanel = new ButtonPanel();
			_tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			// _tableLayoutPanel
			_tableLayoutPanel.ColumnCount = 2;
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			_tableLayoutPanel.Controls.Add(_nameLabel, 0, 0);
			_tableLayoutPanel.Controls.Add(_nameTextBox, 1, 0);
			_tableLayoutPanel.Controls.Add(_descriptionLabel, 0, 1);
			_tableLayoutPanel.Controls.Add(_descriptionTextBox, 1, 1);
			_tableLayoutPanel.Controls.Add(_toolbarCheckBox, 1, 2);
			_tableLayoutPanel.Controls.Add(_typeLabel, 0, 3);
			_tableLayoutPanel.Controls.Add(_typeComboBox, 1, 3);
			_tableLayoutPanel.Controls.Add(_tagMarkupDataControl, 0, 4);
			_tableLayoutPanel.Controls.Add(_textMarkupDataControl, 0, 5);
			_tableLayoutPanel.SetColumnSpan(_tagMarkupDataControl, 2);
			_tableLayoutPanel.SetColumnSpan(_textMarkupDataControl, 2);
			_tableLayoutPanel.Dock = DockStyle.Fill;
			_tableLayoutPanel.Name = "_tableLayoutPanel";
			_tableLayoutPanel.Padding = new Padding(8);
			_tableLayoutPanel.RowCount = 6;
			for (var row = 0; row < 4; row++)
			{
				_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			}
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			// labels and fields
			_nameLabel.Anchor = _descriptionLabel.Anchor = _typeLabel.Anchor = AnchorStyles.Left;
			_nameLabel.AutoSize = _descriptionLabel.AutoSize = _typeLabel.AutoSize = _toolbarCheckBox.AutoSize = true;
			_nameLabel.Name = "_nameLabel";
			_nameLabel.Text = StringResources.AddEditQuickInsertDialog_Name;
			_descriptionLabel.Name = "_descriptionLabel";
			_descriptionLabel.Text = StringResources.AddEditQuickInsertDialog_Description;
			_typeLabel.Name = "_typeLabel";
			_typeLabel.Text = StringResources.AddEditQuickInsertDialog_Type;
			_nameTextBox.Dock = _descriptionTextBox.Dock = _typeComboBox.Dock = DockStyle.Fill;
			_nameTextBox.Name = "_nameTextBox";
			_descriptionTextBox.Name = "_descriptionTextBox";
			_toolbarCheckBox.Name = "_toolbarCheckBox";
			_toolbarCheckBox.Text = StringResources.AddEditQuickInsertDialog_ShowOnToolbar;
			_typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			_typeComboBox.Name = "_typeComboBox";
			_typeComboBox.SelectedIndexChanged += _typeComboBox_SelectedIndexChanged;
			_tagMarkupDataControl.Dock = _textMarkupDataControl.Dock = DockStyle.Fill;
			_tagMarkupDataControl.Name = "_tagMarkupDataControl";
			_textMarkupDataControl.Name = "_textMarkupDataControl";
			// _buttonPanel
			_buttonPanel.Dock = DockStyle.Bottom;
			_buttonPanel.Name = "_buttonPanel";
			_buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
			// AddEditQuickInsertDialog
			ClientSize = new System.Drawing.Size(480, 460);
			Controls.Add(_tableLayoutPanel);
			Controls.Add(_buttonPanel);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddEditQuickInsertDialog";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Load += AddEditQuickInsertDialog_Load;
			_tableLayoutPanel.ResumeLayout(false);
			_tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}
	}
}
