namespace Filters.UI.Email
{
    partial class CommonSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
            this.htmlProcessorLabel = new System.Windows.Forms.Label();
            this.plainTextProcessorLabel = new System.Windows.Forms.Label();
            this.htmlProcessorComboBox = new Filters.UI.Common.AdministrationUI.EmbeddedProcessorIdComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textProcessorComboBox = new Filters.UI.Common.AdministrationUI.EmbeddedProcessorIdComboBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // htmlProcessorLabel
            // 
            resources.ApplyResources(this.htmlProcessorLabel, "htmlProcessorLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.htmlProcessorLabel, 2);
            this.htmlProcessorLabel.Name = "htmlProcessorLabel";
            // 
            // plainTextProcessorLabel
            // 
            resources.ApplyResources(this.plainTextProcessorLabel, "plainTextProcessorLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.plainTextProcessorLabel, 2);
            this.plainTextProcessorLabel.Name = "plainTextProcessorLabel";
            // 
            // htmlProcessorComboBox
            // 
            resources.ApplyResources(this.htmlProcessorComboBox, "htmlProcessorComboBox");
            this.htmlProcessorComboBox.FormattingEnabled = true;
            this.htmlProcessorComboBox.Name = "htmlProcessorComboBox";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.htmlProcessorLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.plainTextProcessorLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.htmlProcessorComboBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.textProcessorComboBox, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // textProcessorComboBox
            // 
            resources.ApplyResources(this.textProcessorComboBox, "textProcessorComboBox");
            this.textProcessorComboBox.FormattingEnabled = true;
            this.textProcessorComboBox.Name = "textProcessorComboBox";
            // 
            // CommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "CommonSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label htmlProcessorLabel;
        private System.Windows.Forms.Label plainTextProcessorLabel;
        private Common.AdministrationUI.EmbeddedProcessorIdComboBox htmlProcessorComboBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Common.AdministrationUI.EmbeddedProcessorIdComboBox textProcessorComboBox;
    }
}
