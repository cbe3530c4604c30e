namespace Filters.UI.GenericDelimited
{
    partial class GenericDelimitedBilingualFileTypeOptionsControl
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
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericDelimitedBilingualFileTypeOptionsControl));
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lockExistingTransCheckBox = new System.Windows.Forms.CheckBox();
            this.confirmExistingTransCheckBox = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelDelimiter = new System.Windows.Forms.Label();
            this.checkBoxFirstColHead = new System.Windows.Forms.CheckBox();
            this.checkBoxCommentExist = new System.Windows.Forms.CheckBox();
            this.numericUpDownCommentCol = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxExtractComments = new System.Windows.Forms.CheckBox();
            this.textBoxOtherDelim = new System.Windows.Forms.TextBox();
            this.radioButtonOther = new System.Windows.Forms.RadioButton();
            this.radioButtonComma = new System.Windows.Forms.RadioButton();
            this.radioButtonTab = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownSourceCol = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTranslCol = new System.Windows.Forms.NumericUpDown();
            this.checkBoxLinesWithoutDelimiter = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.filesNotMatchingCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCommentCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTranslCol)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.lockExistingTransCheckBox, 0, 17);
            this.tableLayoutPanel3.Controls.Add(this.confirmExistingTransCheckBox, 0, 16);
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 15);
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 11);
            this.tableLayoutPanel3.Controls.Add(this.labelDelimiter, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxFirstColHead, 0, 13);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxCommentExist, 1, 9);
            this.tableLayoutPanel3.Controls.Add(this.numericUpDownCommentCol, 2, 8);
            this.tableLayoutPanel3.Controls.Add(this.label4, 1, 8);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxExtractComments, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.textBoxOtherDelim, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.radioButtonOther, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.radioButtonComma, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.radioButtonTab, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.numericUpDownSourceCol, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.numericUpDownTranslCol, 2, 5);
            this.tableLayoutPanel3.Controls.Add(this.checkBoxLinesWithoutDelimiter, 0, 12);
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 18);
            this.tableLayoutPanel3.Controls.Add(this.filesNotMatchingCheckBox, 0, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lockExistingTransCheckBox
            // 
            resources.ApplyResources(this.lockExistingTransCheckBox, "lockExistingTransCheckBox");
            this.tableLayoutPanel3.SetColumnSpan(this.lockExistingTransCheckBox, 2);
            this.lockExistingTransCheckBox.Name = "lockExistingTransCheckBox";
            this.lockExistingTransCheckBox.UseVisualStyleBackColor = true;
            // 
            // confirmExistingTransCheckBox
            // 
            resources.ApplyResources(this.confirmExistingTransCheckBox, "confirmExistingTransCheckBox");
            this.tableLayoutPanel3.SetColumnSpan(this.confirmExistingTransCheckBox, 2);
            this.confirmExistingTransCheckBox.Name = "confirmExistingTransCheckBox";
            this.confirmExistingTransCheckBox.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.tableLayoutPanel3.SetColumnSpan(this.label7, 2);
            this.label7.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.tableLayoutPanel3.SetColumnSpan(this.label6, 2);
            this.label6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label6.Name = "label6";
            // 
            // labelDelimiter
            // 
            resources.ApplyResources(this.labelDelimiter, "labelDelimiter");
            this.tableLayoutPanel3.SetColumnSpan(this.labelDelimiter, 2);
            this.labelDelimiter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelDelimiter.Name = "labelDelimiter";
            // 
            // checkBoxFirstColHead
            // 
            resources.ApplyResources(this.checkBoxFirstColHead, "checkBoxFirstColHead");
            this.tableLayoutPanel3.SetColumnSpan(this.checkBoxFirstColHead, 2);
            this.checkBoxFirstColHead.Name = "checkBoxFirstColHead";
            this.checkBoxFirstColHead.UseVisualStyleBackColor = true;
            // 
            // checkBoxCommentExist
            // 
            resources.ApplyResources(this.checkBoxCommentExist, "checkBoxCommentExist");
            this.checkBoxCommentExist.Name = "checkBoxCommentExist";
            this.checkBoxCommentExist.UseVisualStyleBackColor = true;
            // 
            // numericUpDownCommentCol
            // 
            resources.ApplyResources(this.numericUpDownCommentCol, "numericUpDownCommentCol");
            this.numericUpDownCommentCol.Name = "numericUpDownCommentCol";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxExtractComments
            // 
            resources.ApplyResources(this.checkBoxExtractComments, "checkBoxExtractComments");
            this.tableLayoutPanel3.SetColumnSpan(this.checkBoxExtractComments, 2);
            this.checkBoxExtractComments.Name = "checkBoxExtractComments";
            this.checkBoxExtractComments.UseVisualStyleBackColor = true;
            this.checkBoxExtractComments.CheckedChanged += new System.EventHandler(this.checkBoxExtractComments_CheckedChanged_1);
            // 
            // textBoxOtherDelim
            // 
            resources.ApplyResources(this.textBoxOtherDelim, "textBoxOtherDelim");
            this.textBoxOtherDelim.Name = "textBoxOtherDelim";
            // 
            // radioButtonOther
            // 
            resources.ApplyResources(this.radioButtonOther, "radioButtonOther");
            this.tableLayoutPanel3.SetColumnSpan(this.radioButtonOther, 2);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.TabStop = true;
            this.radioButtonOther.Tag = "2";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonOther_CheckedChanged);
            // 
            // radioButtonComma
            // 
            resources.ApplyResources(this.radioButtonComma, "radioButtonComma");
            this.tableLayoutPanel3.SetColumnSpan(this.radioButtonComma, 2);
            this.radioButtonComma.Name = "radioButtonComma";
            this.radioButtonComma.TabStop = true;
            this.radioButtonComma.Tag = "1";
            this.radioButtonComma.UseVisualStyleBackColor = true;
            // 
            // radioButtonTab
            // 
            resources.ApplyResources(this.radioButtonTab, "radioButtonTab");
            this.tableLayoutPanel3.SetColumnSpan(this.radioButtonTab, 2);
            this.radioButtonTab.Name = "radioButtonTab";
            this.radioButtonTab.TabStop = true;
            this.radioButtonTab.Tag = "0";
            this.radioButtonTab.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel3.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel3.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // numericUpDownSourceCol
            // 
            resources.ApplyResources(this.numericUpDownSourceCol, "numericUpDownSourceCol");
            this.numericUpDownSourceCol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSourceCol.Name = "numericUpDownSourceCol";
            this.numericUpDownSourceCol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownTranslCol
            // 
            resources.ApplyResources(this.numericUpDownTranslCol, "numericUpDownTranslCol");
            this.numericUpDownTranslCol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownTranslCol.Name = "numericUpDownTranslCol";
            this.numericUpDownTranslCol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBoxLinesWithoutDelimiter
            // 
            resources.ApplyResources(this.checkBoxLinesWithoutDelimiter, "checkBoxLinesWithoutDelimiter");
            this.tableLayoutPanel3.SetColumnSpan(this.checkBoxLinesWithoutDelimiter, 2);
            this.checkBoxLinesWithoutDelimiter.Name = "checkBoxLinesWithoutDelimiter";
            this.checkBoxLinesWithoutDelimiter.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.tableLayoutPanel3.SetColumnSpan(this.label5, 2);
            this.label5.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label5.Name = "label5";
            // 
            // filesNotMatchingCheckBox
            // 
            resources.ApplyResources(this.filesNotMatchingCheckBox, "filesNotMatchingCheckBox");
            this.tableLayoutPanel3.SetColumnSpan(this.filesNotMatchingCheckBox, 2);
            this.filesNotMatchingCheckBox.Name = "filesNotMatchingCheckBox";
            this.filesNotMatchingCheckBox.UseVisualStyleBackColor = true;
            this.filesNotMatchingCheckBox.CheckedChanged += new System.EventHandler(this.filesNotMatchingCheckBox_CheckedChanged);
            // 
            // GenericDelimitedBilingualFileTypeOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Name = "GenericDelimitedBilingualFileTypeOptionsControl";
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCommentCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSourceCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTranslCol)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDownSourceCol;
        private System.Windows.Forms.NumericUpDown numericUpDownTranslCol;
        private System.Windows.Forms.TextBox textBoxOtherDelim;
        private System.Windows.Forms.RadioButton radioButtonOther;
        private System.Windows.Forms.RadioButton radioButtonComma;
        private System.Windows.Forms.RadioButton radioButtonTab;
        private System.Windows.Forms.Label labelDelimiter;
        private System.Windows.Forms.CheckBox checkBoxFirstColHead;
        private System.Windows.Forms.CheckBox checkBoxCommentExist;
        private System.Windows.Forms.NumericUpDown numericUpDownCommentCol;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxExtractComments;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox lockExistingTransCheckBox;
        private System.Windows.Forms.CheckBox confirmExistingTransCheckBox;
        private System.Windows.Forms.CheckBox checkBoxLinesWithoutDelimiter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox filesNotMatchingCheckBox;
    }
}
