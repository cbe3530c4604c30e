using System.ComponentModel;
using System.Windows.Forms;
namespace Filters.UI.Xml2.ImportRules
{
	partial class NameSelectionInputControl
	{
		private IContainer components;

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
			var resources = new ComponentResourceManager(typeof(NameSelectionInputControl));
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.label1 = new Label();
			this.label2 = new Label();
			this._elementNameComboBox = new ComboBox();
			this._attributeNameComboBox = new ComboBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._elementNameComboBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this._attributeNameComboBox, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
	
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// _elementNameComboBox
			// 
			resources.ApplyResources(this._elementNameComboBox, "_elementNameComboBox");
			this._elementNameComboBox.FormattingEnabled = true;
			this._elementNameComboBox.Name = "_elementNameComboBox";
			this._elementNameComboBox.SelectedIndexChanged += new System.EventHandler(this._elementNameComboBox_SelectedIndexChanged);
			// 
			// _attributeNameComboBox
			// 
			resources.ApplyResources(this._attributeNameComboBox, "_attributeNameComboBox");
			this._attributeNameComboBox.FormattingEnabled = true;
			this._attributeNameComboBox.Name = "_attributeNameComboBox";
			this._attributeNameComboBox.SelectedValueChanged += new System.EventHandler(this._attributeNameComboBox_SelectedValueChanged);
			// 
			// NameSelectionInputControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "NameSelectionInputControl";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private TableLayoutPanel tableLayoutPanel1;
		private Label label1;
		private Label label2;
		private ComboBox _elementNameComboBox;
		private ComboBox _attributeNameComboBox;
	}
}
