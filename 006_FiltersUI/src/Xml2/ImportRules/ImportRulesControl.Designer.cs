using System.ComponentModel;
using System.Windows.Forms;
namespace Filters.UI.Xml2.ImportRules
{
	partial class ImportRulesControl
	{
		private IContainer components;

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(ImportRulesControl));
			this.groupBox1 = new GroupBox();
			this.descriptionLable = new Label();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this._importTextBox = new TextBox();
			this._browseButton = new Button();
			this.radioButtonImport = new RadioButton();
			this.radioButtonDefaultSettings = new RadioButton();
			this.importSettingsOpenFileDialog = new OpenFileDialog();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.descriptionLable);
			this.groupBox1.Controls.Add(this.tableLayoutPanel2);
			this.groupBox1.Controls.Add(this.radioButtonImport);
			this.groupBox1.Controls.Add(this.radioButtonDefaultSettings);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// descriptionLable
			// 
			resources.ApplyResources(this.descriptionLable, "descriptionLable");
			this.descriptionLable.Name = "descriptionLable";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this._importTextBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._browseButton, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
	
			// 
			// _importTextBox
			// 
			resources.ApplyResources(this._importTextBox, "_importTextBox");
			this._importTextBox.Name = "_importTextBox";
			// 
			// _browseButton
			// 
			resources.ApplyResources(this._browseButton, "_browseButton");
			this._browseButton.Name = "_browseButton";
			this._browseButton.UseVisualStyleBackColor = true;
			this._browseButton.Click += new System.EventHandler(this._browseButton_Click);
			// 
			// radioButtonImport
			// 
			resources.ApplyResources(this.radioButtonImport, "radioButtonImport");
			this.radioButtonImport.Name = "radioButtonImport";
			this.radioButtonImport.UseVisualStyleBackColor = true;
			// 
			// radioButtonDefaultSettings
			// 
			resources.ApplyResources(this.radioButtonDefaultSettings, "radioButtonDefaultSettings");
			this.radioButtonDefaultSettings.Checked = true;
			this.radioButtonDefaultSettings.Name = "radioButtonDefaultSettings";
			this.radioButtonDefaultSettings.TabStop = true;
			this.radioButtonDefaultSettings.UseVisualStyleBackColor = true;
			this.radioButtonDefaultSettings.CheckedChanged += new System.EventHandler(this.radioButtonDefaultSettings_CheckedChanged);
			
			// 
			// importSettingsOpenFileDialog
			// 
			resources.ApplyResources(this.importSettingsOpenFileDialog, "importSettingsOpenFileDialog");
			this.importSettingsOpenFileDialog.Multiselect = true;
			// 
			// ImportRulesControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "ImportRulesControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

		}
		private GroupBox groupBox1;
		private Label descriptionLable;
		private TableLayoutPanel tableLayoutPanel2;
		private TextBox _importTextBox;
		private Button _browseButton;
		private RadioButton radioButtonImport;
		private RadioButton radioButtonDefaultSettings;
		private OpenFileDialog importSettingsOpenFileDialog;

		#endregion
	}
}
