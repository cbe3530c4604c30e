using System;
namespace Filters.UI.Markdown
{
    partial class MarkdownCommonSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources =
                                                      new System.ComponentModel.ComponentResourceManager(
                                                                            typeof (MarkdownCommonSettingsControl));
            groupBox1 = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            checkBoxHtmlBlocks = new System.Windows.Forms.CheckBox();
            checkBoxCodeBlocks = new System.Windows.Forms.CheckBox();
            checkBoxLineBreaks = new System.Windows.Forms.CheckBox();
            comboBoxCodeBlocks = new Common.AdministrationUI.EmbeddedProcessorIdComboBox();
            comboBoxHtmlBlocks = new Common.AdministrationUI.EmbeddedProcessorIdComboBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(comboBoxHtmlBlocks);
            groupBox1.Controls.Add(comboBoxCodeBlocks);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(checkBoxHtmlBlocks);
            groupBox1.Controls.Add(checkBoxCodeBlocks);
            groupBox1.Controls.Add(checkBoxLineBreaks);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // checkBoxHtmlBlocks
            // 
            resources.ApplyResources(checkBoxHtmlBlocks, "checkBoxHtmlBlocks");
            checkBoxHtmlBlocks.Name = "checkBoxHtmlBlocks";
            checkBoxHtmlBlocks.UseVisualStyleBackColor = true;
            checkBoxHtmlBlocks.CheckedChanged += new EventHandler(checkBoxHtmlBlocks_CheckedChanged);
            // 
            // checkBoxCodeBlocks
            // 
            resources.ApplyResources(checkBoxCodeBlocks, "checkBoxCodeBlocks");
            checkBoxCodeBlocks.Name = "checkBoxCodeBlocks";
            checkBoxCodeBlocks.UseVisualStyleBackColor = true;
            checkBoxCodeBlocks.CheckedChanged += new EventHandler(checkBoxCodeBlocks_CheckedChanged);
            // 
            // checkBoxLineBreaks
            // 
            resources.ApplyResources(checkBoxLineBreaks, "checkBoxLineBreaks");
            checkBoxLineBreaks.Name = "checkBoxLineBreaks";
            checkBoxLineBreaks.UseVisualStyleBackColor = true;
            checkBoxLineBreaks.CheckedChanged += new EventHandler(checkBoxLineBreaks_CheckedChanged);
            // 
            // comboBoxCodeBlocks
            // 
            comboBoxCodeBlocks.FormattingEnabled = true;
            resources.ApplyResources(comboBoxCodeBlocks, "comboBoxCodeBlocks");
            comboBoxCodeBlocks.Name = "comboBoxCodeBlocks";
            // 
            // comboBoxHtmlBlocks
            // 
            comboBoxHtmlBlocks.FormattingEnabled = true;
            resources.ApplyResources(comboBoxHtmlBlocks, "comboBoxHtmlBlocks");
            comboBoxHtmlBlocks.Name = "comboBoxHtmlBlocks";
            // 
            // MarkdownCommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "MarkdownCommonSettingsControl";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxLineBreaks;
        private System.Windows.Forms.CheckBox checkBoxCodeBlocks;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxHtmlBlocks;
        private System.Windows.Forms.Label label2;
        private Common.AdministrationUI.EmbeddedProcessorIdComboBox comboBoxHtmlBlocks;
        private Common.AdministrationUI.EmbeddedProcessorIdComboBox comboBoxCodeBlocks;
    }
}
