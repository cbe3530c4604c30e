/*
 * Shows a termbase's name, languages and file path in three labels of a WinForms user control.
 * SetTermbase stores the termbase and refreshes the labels at once, and a null termbase shows
 * placeholder texts instead.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.TranslationStudio.TermbaseManager.Api;

namespace Garletor.TranslationStudio.TermbaseManager.Controls
{
	internal class BrowseViewPart : UserControl, Garletor.Desktop.Platform.IInternalUIControl
	{
		private ITermbaseManagementObject _termbase;
		private System.ComponentModel.IContainer components;
		private Label _nameLabel;
		private Label _languagesLabel;
		private Label _filePathLabel;

		public BrowseViewPart()
		{
			InitializeComponent();
		}

		public void SetTermbase(ITermbaseManagementObject termbase)
		{
			_termbase = termbase;
			UpdateDisplay();
		}

		private void UpdateDisplay()
		{
			if (_termbase == null)
			{
				_nameLabel.Text = StringResources.TermbaseManager_BrowseView_NoTermbase_Name;
				_languagesLabel.Text = StringResources.TermbaseManager_BrowseView_NoTermbase_Languages;
				_filePathLabel.Text = StringResources.TermbaseManager_BrowseView_NoTermbase_FilePath;
			}
			else
			{
				_nameLabel.Text = StringResources.TermbaseManager_BrowseView_Label_TermbaseName + _termbase.Name;
				// Languages are joined with a comma and a space, so languages A and B display as
				// the label prefix followed by "A, B".
				_languagesLabel.Text = StringResources.TermbaseManager_BrowseView_Label_Languages + string.Join(", ", _termbase.Languages);
				_filePathLabel.Text = StringResources.TermbaseManager_BrowseView_Label_FilePath + _termbase.FilePath;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Stacks the three labels 30 pixels apart. Their design-time texts stay visible until
		/// SetTermbase is first called, because the constructor never calls UpdateDisplay.
		/// </summary>
		private void InitializeComponent()
		{
			_nameLabel = new Label();
			_languagesLabel = new Label();
			_filePathLabel = new Label();
			SuspendLayout();
			_nameLabel.AutoSize = true;
			_nameLabel.Font = new Font("Segoe UI", 10f, FontStyle.Bold);
			_nameLabel.Location = new Point(20, 20);
			_nameLabel.Name = "_nameLabel";
			_nameLabel.Size = new Size(100, 19);
			_nameLabel.TabIndex = 0;
			_nameLabel.Text = "Termbase:";
			_languagesLabel.AutoSize = true;
			_languagesLabel.Location = new Point(20, 50);
			_languagesLabel.Name = "_languagesLabel";
			_languagesLabel.Size = new Size(69, 13);
			_languagesLabel.TabIndex = 1;
			_languagesLabel.Text = "Languages:";
			_filePathLabel.AutoSize = true;
			_filePathLabel.ForeColor = SystemColors.GrayText;
			_filePathLabel.Location = new Point(20, 80);
			_filePathLabel.Name = "_filePathLabel";
			_filePathLabel.Size = new Size(56, 13);
			_filePathLabel.TabIndex = 2;
			_filePathLabel.Text = "File Path:";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			Controls.Add(_filePathLabel);
			Controls.Add(_languagesLabel);
			Controls.Add(_nameLabel);
			Name = "BrowseViewPart";
			Size = new Size(600, 400);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
