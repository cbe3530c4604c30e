/*
 * Edits the XLIFF general settings: a check box for validation and a maximum embedded file size,
 * which is shown both in a read-only text box and on a track bar in steps of five. Assigning
 * Settings pushes the stored values into the controls through UpdateUI, and UpdateSettings copies
 * them back. The text box and the track bar keep each other in step through their event handlers,
 * so either one can drive the other.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Filters.UI.GarletorXliff
{
	public class GarletorXliffGeneralSettingsControl : UserControl,
		Garletor.FileTypeSupport.Framework.Core.Settings
		.IFileTypeSettingsAware<Garletor.FileTypeSupport.Bilingual.GarletorXliff.
			GarletorXliffGeneralSettings>
	{
		#region Private members

		/// <summary>
		/// Stays null until Settings is assigned, and UpdateUI and UpdateSettings read it without a
		/// check, so Settings must be set before either is called.
		/// </summary>
		private Garletor.FileTypeSupport.Bilingual.GarletorXliff.
			GarletorXliffGeneralSettings _settings;

		private IContainer components = null;
		private TableLayoutPanel tableLayoutPanel2;
		private TrackBar _trackBarMaxEmbed;
		private Label _labelMaxEmbed;
		private GroupBox groupBox2;
		private TableLayoutPanel tableLayoutPanel1;
		private GroupBox groupBox1;
		private TextBox _textBoxMaxEmbed;
		private CheckBox _checkBoxDoValidation;

		#endregion

		#region Constructor

		public GarletorXliffGeneralSettingsControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Public members

		// The settings object we are editing
		public Garletor.FileTypeSupport.Bilingual.GarletorXliff.GarletorXliffGeneralSettings
			Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				UpdateUI(); // The settings data has changed, so update the form
			}
		}

		// Changing the number on the Textbox moves the trackbar
		private void _textBoxMaxEmbed_TextChanged(object sender, EventArgs e)
		{
			UpdateTrackBar();
		}

		// Trackbar moving will update the number in the Textbox
		private void _trackBarMaxEmbed_Scroll(object sender, EventArgs e)
		{
			// Each step stands for 5, so position 4 writes "20". That raises TextChanged, which
			// sets the track bar back to the same position.
			_textBoxMaxEmbed.Text = (_trackBarMaxEmbed.Value * 5).ToString();
		}

		private void UpdateTrackBar()
		{
			long integerValue;
			if (long.TryParse(_textBoxMaxEmbed.Text, out integerValue))
			{
				// Integer division maps the text to a step, so 23 becomes 4. Text that is not a
				// number leaves the track bar where it is.
				integerValue /= 5;
				// If the value is larger than the Maximum property,
				// then that means we need to increase the Maximum property.
				if (integerValue > _trackBarMaxEmbed.Maximum)
				{
					// The designer maximum is 20 steps, which is 100. A stored size of 150 gives
					// step 30, so Maximum grows to 30 before Value is set, because a Value above
					// Maximum throws.
					_trackBarMaxEmbed.Maximum = (int) integerValue;
				}

				_trackBarMaxEmbed.Value = (int) integerValue;
			}
		}

		// Update the settings object based on the UI
		public void UpdateSettings()
		{
			_settings.ValidateXliff = _checkBoxDoValidation.Checked;
			var integerValue = 0;
			// Text that does not parse as an int leaves MaxEmbeddedFileSize unchanged.
			if (int.TryParse(_textBoxMaxEmbed.Text, out integerValue))
			{
				_settings.MaxEmbeddedFileSize = integerValue;
			}
		}

		// Update the UI based on the settings object
		public void UpdateUI()
		{
			_checkBoxDoValidation.Checked = _settings.ValidateXliff;
			// TextChanged does not fire when the text is already equal, so the track bar is
			// updated explicitly below as well.
			_textBoxMaxEmbed.Text = _settings.MaxEmbeddedFileSize.ToString();
			UpdateTrackBar();
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GarletorXliffGeneralSettingsControl));
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this._trackBarMaxEmbed = new TrackBar();
			this._labelMaxEmbed = new Label();
			this._textBoxMaxEmbed = new TextBox();
			this.groupBox2 = new GroupBox();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.groupBox1 = new GroupBox();
			this._checkBoxDoValidation = new CheckBox();
			this.tableLayoutPanel2.SuspendLayout();
			((ISupportInitialize) this._trackBarMaxEmbed).BeginInit();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._trackBarMaxEmbed, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this._labelMaxEmbed, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._textBoxMaxEmbed, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// _trackBarMaxEmbed
			// 
			this.tableLayoutPanel2.SetColumnSpan(this._trackBarMaxEmbed, 2);
			resources.ApplyResources(this._trackBarMaxEmbed, "_trackBarMaxEmbed");
			this._trackBarMaxEmbed.Maximum = 20;
			this._trackBarMaxEmbed.Name = "_trackBarMaxEmbed";
			this._trackBarMaxEmbed.Scroll += new EventHandler(this._trackBarMaxEmbed_Scroll);
			// 
			// _labelMaxEmbed
			// 
			resources.ApplyResources(this._labelMaxEmbed, "_labelMaxEmbed");
			this._labelMaxEmbed.Name = "_labelMaxEmbed";
			// 
			// _textBoxMaxEmbed
			// 
			resources.ApplyResources(this._textBoxMaxEmbed, "_textBoxMaxEmbed");
			this._textBoxMaxEmbed.Name = "_textBoxMaxEmbed";
			this._textBoxMaxEmbed.ReadOnly = true;
			this._textBoxMaxEmbed.TextChanged += new EventHandler(this._textBoxMaxEmbed_TextChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.tableLayoutPanel2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this._checkBoxDoValidation);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// _checkBoxDoValidation
			// 
			resources.ApplyResources(this._checkBoxDoValidation, "_checkBoxDoValidation");
			this._checkBoxDoValidation.Name = "_checkBoxDoValidation";
			this._checkBoxDoValidation.UseVisualStyleBackColor = true;
			// 
			// GarletorXliffGeneralSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "GarletorXliffGeneralSettingsControl";
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((ISupportInitialize) this._trackBarMaxEmbed).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
