using System;
using System.Windows.Forms;

namespace Filters.UI.Common.AdministrationUI
{
	/// <summary>
	/// Asks for the name of a font that is not installed, so that font mapping rules can use it.
	/// </summary>
	public class AddCustomFontForm : Form
	{
		private Label _nameLabel;
		private TextBox _nameTextBox;
		private ButtonPanel _buttonPanel;

		public AddCustomFontForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The trimmed font name; set when the dialog closes with OK.
		/// </summary>
		public string CustomFontName { get; private set; }

		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			if (buttonType != Buttons.OK)
			{
				return;
			}

			if (_nameTextBox.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, StringResources.AddCustomFontForm_Error_NoName, StringResources.ValidationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// None keeps the dialog open so the user can enter a name.
				DialogResult = DialogResult.None;
				return;
			}

			CustomFontName = _nameTextBox.Text.Trim();
		}

		private void InitializeComponent()
		{
			_nameLabel = new Label();
			_nameTextBox = new TextBox();
			_buttonPanel = new ButtonPanel();
			SuspendLayout();
			// _nameLabel
			_nameLabel.AutoSize = true;
			_nameLabel.Location = new System.Drawing.Point(12, 15);
			_nameLabel.Name = "_nameLabel";
			_nameLabel.Text = StringResources.AddCustomFontForm_NameLabel;
			// _nameTextBox
			_nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_nameTextBox.Location = new System.Drawing.Point(100, 12);
			_nameTextBox.Name = "_nameTextBox";
			_nameTextBox.Size = new System.Drawing.Size(220, 20);
			// _buttonPanel
			_buttonPanel.Dock = DockStyle.Bottom;
			_buttonPanel.Name = "_buttonPanel";
			_buttonPanel.ButtonClicked += _buttonPanel_ButtonClicked;
			// AddCustomFontForm
			ClientSize = new System.Drawing.Size(332, 88);
			Controls.Add(_nameLabel);
			Controls.Add(_nameTextBox);
			Controls.Add(_buttonPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddCustomFontForm";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = StringResources.AddCustomFontForm_Title;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
