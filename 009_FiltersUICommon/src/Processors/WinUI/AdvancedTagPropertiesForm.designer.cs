using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Filters.UI.Common.Processors.WinUI
{
    partial class AdvancedTagPropertiesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedTagPropertiesForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._IsWordStopCheckBox = new System.Windows.Forms.CheckBox();
			this._IsSoftBreakCheckBox = new System.Windows.Forms.CheckBox();
			this._CanHideCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this._TextEquivalentTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this._segmentationHintComboBox = new System.Windows.Forms.ComboBox();
			this.buttonPanel1 = new Filters.UI.Common.AdministrationUI.ButtonPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._IsWordStopCheckBox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._IsSoftBreakCheckBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this._CanHideCheckBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this._TextEquivalentTextBox, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this._segmentationHintComboBox, 1, 4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _IsWordStopCheckBox
			// 
			this.tableLayoutPanel1.SetColumnSpan(this._IsWordStopCheckBox, 2);
			resources.ApplyResources(this._IsWordStopCheckBox, "_IsWordStopCheckBox");
			this._IsWordStopCheckBox.Name = "_IsWordStopCheckBox";
			this._IsWordStopCheckBox.UseVisualStyleBackColor = true;
			// 
			// _IsSoftBreakCheckBox
			// 
			this.tableLayoutPanel1.SetColumnSpan(this._IsSoftBreakCheckBox, 2);
			resources.ApplyResources(this._IsSoftBreakCheckBox, "_IsSoftBreakCheckBox");
			this._IsSoftBreakCheckBox.Name = "_IsSoftBreakCheckBox";
			this._IsSoftBreakCheckBox.UseVisualStyleBackColor = true;
			// 
			// _CanHideCheckBox
			// 
			this.tableLayoutPanel1.SetColumnSpan(this._CanHideCheckBox, 2);
			resources.ApplyResources(this._CanHideCheckBox, "_CanHideCheckBox");
			this._CanHideCheckBox.Name = "_CanHideCheckBox";
			this._CanHideCheckBox.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _TextEquivalentTextBox
			// 
			resources.ApplyResources(this._TextEquivalentTextBox, "_TextEquivalentTextBox");
			this._TextEquivalentTextBox.Name = "_TextEquivalentTextBox";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// _segmentationHintComboBox
			// 
			resources.ApplyResources(this._segmentationHintComboBox, "_segmentationHintComboBox");
			this._segmentationHintComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._segmentationHintComboBox.FormattingEnabled = true;
			this._segmentationHintComboBox.Name = "_segmentationHintComboBox";
			// 
			// buttonPanel1
			// 
			this.buttonPanel1.ButtonHeight = 23;
			this.buttonPanel1.ButtonMargin = 8;
			this.buttonPanel1.ButtonRightMargin = 8;
			this.buttonPanel1.ButtonTopMargin = 8;
			this.buttonPanel1.ButtonWidth = 75;
			resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
			this.buttonPanel1.MinimumSize = new System.Drawing.Size(174, 39);
			this.buttonPanel1.Name = "buttonPanel1";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// AdvancedTagPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonPanel1);
			this.Name = "AdvancedTagPropertiesForm";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.AdvancedTagPropertiesForm_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private AdministrationUI.ButtonPanel buttonPanel1;
        private CheckBox _IsWordStopCheckBox;
        private CheckBox _IsSoftBreakCheckBox;
        private CheckBox _CanHideCheckBox;
		private Label label1;
		private TextBox _TextEquivalentTextBox;
		private GroupBox groupBox1;
        private Label label2;
        private ComboBox _segmentationHintComboBox;
    }
}
