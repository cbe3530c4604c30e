using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Filters.UI.Common.Processors.WinUI
{
    partial class DocumentStructureForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentStructureForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonPanel1 = new Filters.UI.Common.AdministrationUI.ButtonPanel();
			this._useStandardStructureRadio = new System.Windows.Forms.RadioButton();
			this._useCustomStructureRadio = new System.Windows.Forms.RadioButton();
			this._customStructureTextBox = new System.Windows.Forms.TextBox();
			this._standardStructureComboBox = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.buttonPanel1, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this._useStandardStructureRadio, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._useCustomStructureRadio, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this._customStructureTextBox, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this._standardStructureComboBox, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// buttonPanel1
			// 
			this.buttonPanel1.ButtonHeight = 23;
			this.buttonPanel1.ButtonMargin = 8;
			this.buttonPanel1.ButtonRightMargin = 8;
			this.buttonPanel1.ButtonTopMargin = 8;
			this.buttonPanel1.ButtonWidth = 75;
			resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
			this.buttonPanel1.Name = "buttonPanel1";
			// 
			// _useStandardStructureRadio
			// 
			resources.ApplyResources(this._useStandardStructureRadio, "_useStandardStructureRadio");
			this.tableLayoutPanel1.SetColumnSpan(this._useStandardStructureRadio, 2);
			this._useStandardStructureRadio.Checked = true;
			this._useStandardStructureRadio.Name = "_useStandardStructureRadio";
			this._useStandardStructureRadio.TabStop = true;
			this._useStandardStructureRadio.UseVisualStyleBackColor = true;
			this._useStandardStructureRadio.CheckedChanged += new System.EventHandler(this._useStandardStructureRadio_CheckedChanged);
			// 
			// _useCustomStructureRadio
			// 
			resources.ApplyResources(this._useCustomStructureRadio, "_useCustomStructureRadio");
			this.tableLayoutPanel1.SetColumnSpan(this._useCustomStructureRadio, 2);
			this._useCustomStructureRadio.Name = "_useCustomStructureRadio";
			this._useCustomStructureRadio.UseVisualStyleBackColor = true;
			// 
			// _customStructureTextBox
			// 
			resources.ApplyResources(this._customStructureTextBox, "_customStructureTextBox");
			this._customStructureTextBox.Name = "_customStructureTextBox";
			// 
			// _standardStructureComboBox
			// 
			resources.ApplyResources(this._standardStructureComboBox, "_standardStructureComboBox");
			this._standardStructureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._standardStructureComboBox.FormattingEnabled = true;
			this._standardStructureComboBox.Name = "_standardStructureComboBox";
			// 
			// DocumentStructureForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DocumentStructureForm";
			this.ShowIcon = false;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private AdministrationUI.ButtonPanel buttonPanel1;
        private RadioButton _useStandardStructureRadio;
        private RadioButton _useCustomStructureRadio;
        private TextBox _customStructureTextBox;
		private ComboBox _standardStructureComboBox;
    }
}
