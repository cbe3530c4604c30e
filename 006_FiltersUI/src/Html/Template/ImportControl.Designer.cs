using System.Windows.Forms;

namespace Filters.UI.Html.Template
{
    partial class ImportControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.usePredefinedHtml5 = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.browseButton = new System.Windows.Forms.Button();
            this.importTextBox = new System.Windows.Forms.TextBox();
            this.radioButtonImport = new System.Windows.Forms.RadioButton();
            this.usePredefinedHtml4 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialogImportElements = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.usePredefinedHtml5);
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Controls.Add(this.radioButtonImport);
            this.groupBox1.Controls.Add(this.usePredefinedHtml4);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // usePredefinedHtml5
            // 
            resources.ApplyResources(this.usePredefinedHtml5, "usePredefinedHtml5");
            this.usePredefinedHtml5.Name = "usePredefinedHtml5";
            this.usePredefinedHtml5.TabStop = true;
            this.usePredefinedHtml5.UseVisualStyleBackColor = true;
            this.usePredefinedHtml5.CheckedChanged += new System.EventHandler(this.usePredefinedHtml5_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.browseButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.importTextBox, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // importTextBox
            // 
            resources.ApplyResources(this.importTextBox, "importTextBox");
            this.importTextBox.Name = "importTextBox";
            this.importTextBox.TextChanged += new System.EventHandler(this.importTextBox_TextChanged);
            // 
            // radioButtonImport
            // 
            resources.ApplyResources(this.radioButtonImport, "radioButtonImport");
            this.radioButtonImport.Name = "radioButtonImport";
            this.radioButtonImport.TabStop = true;
            this.radioButtonImport.UseVisualStyleBackColor = true;
            this.radioButtonImport.CheckedChanged += new System.EventHandler(this.radioButtonImport_CheckedChanged);
            // 
            // usePredefinedHtml4
            // 
            resources.ApplyResources(this.usePredefinedHtml4, "usePredefinedHtml4");
            this.usePredefinedHtml4.Name = "usePredefinedHtml4";
            this.usePredefinedHtml4.TabStop = true;
            this.usePredefinedHtml4.UseVisualStyleBackColor = true;
            this.usePredefinedHtml4.CheckedChanged += new System.EventHandler(this.radioButtonPredefined_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ImportControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ImportControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button browseButton;
        private RadioButton radioButtonImport;
        private RadioButton usePredefinedHtml4;
        private TextBox importTextBox;
        private OpenFileDialog openFileDialogImportElements;
        private RadioButton usePredefinedHtml5;
    }
}
