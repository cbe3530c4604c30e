namespace Filters.UI.Idml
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
            this.groupbox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_extractNumberFormatting = new System.Windows.Forms.CheckBox();
            this.cb_CompatibilityCheck = new System.Windows.Forms.CheckBox();
            this.cb_TrackingChanges = new System.Windows.Forms.CheckBox();
            this.cb_Skiptrackingkerning = new System.Windows.Forms.CheckBox();
            this.cb_DiscretionaryLineBreak = new System.Windows.Forms.CheckBox();
            this.cb_DiscretionaryHyphen = new System.Windows.Forms.CheckBox();
            this.cb_HiddenContional = new System.Windows.Forms.CheckBox();
            this.cb_HiddenLayers = new System.Windows.Forms.CheckBox();
            this.cb_CrossReference = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_FootnoteOptions = new System.Windows.Forms.CheckBox();
            this.cb_ExtractMasterPages = new System.Windows.Forms.CheckBox();
            this.cb_ExtractAltText = new System.Windows.Forms.CheckBox();
            this.cb_RetainStudioComments = new System.Windows.Forms.CheckBox();
            this.cbl_FileInfo = new System.Windows.Forms.ComboBox();
            this.cbl_HyperlinkExtractionType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupbox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupbox1
            // 
            this.groupbox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupbox1, "groupbox1");
            this.groupbox1.Name = "groupbox1";
            this.groupbox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cb_extractNumberFormatting, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.cb_CompatibilityCheck, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_TrackingChanges, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cb_Skiptrackingkerning, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cb_DiscretionaryLineBreak, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cb_DiscretionaryHyphen, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cb_HiddenContional, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cb_HiddenLayers, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cb_CrossReference, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.cb_FootnoteOptions, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractMasterPages, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractAltText, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.cb_RetainStudioComments, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.cbl_FileInfo, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.cbl_HyperlinkExtractionType, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 15);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_extractNumberFormatting
            // 
            resources.ApplyResources(this.cb_extractNumberFormatting, "cb_extractNumberFormatting");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_extractNumberFormatting, 2);
            this.cb_extractNumberFormatting.Name = "cb_extractNumberFormatting";
            this.cb_extractNumberFormatting.UseVisualStyleBackColor = true;
            this.cb_extractNumberFormatting.CheckedChanged += new System.EventHandler(this.cb_extractNumberFormatting_CheckedChanged);
            // 
            // cb_CompatibilityCheck
            // 
            resources.ApplyResources(this.cb_CompatibilityCheck, "cb_CompatibilityCheck");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_CompatibilityCheck, 2);
            this.cb_CompatibilityCheck.Name = "cb_CompatibilityCheck";
            this.cb_CompatibilityCheck.UseVisualStyleBackColor = true;
            this.cb_CompatibilityCheck.CheckedChanged += new System.EventHandler(this.cb_CompatibilityCheck_CheckedChanged);
            // 
            // cb_TrackingChanges
            // 
            resources.ApplyResources(this.cb_TrackingChanges, "cb_TrackingChanges");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_TrackingChanges, 2);
            this.cb_TrackingChanges.Name = "cb_TrackingChanges";
            this.cb_TrackingChanges.UseVisualStyleBackColor = true;
            this.cb_TrackingChanges.CheckedChanged += new System.EventHandler(this.cb_TrackingChanges_CheckedChanged);
            // 
            // cb_Skiptrackingkerning
            // 
            resources.ApplyResources(this.cb_Skiptrackingkerning, "cb_Skiptrackingkerning");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_Skiptrackingkerning, 2);
            this.cb_Skiptrackingkerning.Name = "cb_Skiptrackingkerning";
            this.cb_Skiptrackingkerning.UseVisualStyleBackColor = true;
            this.cb_Skiptrackingkerning.CheckedChanged += new System.EventHandler(this.cb_Skiptrackingkerning_CheckedChanged);
            // 
            // cb_DiscretionaryLineBreak
            // 
            resources.ApplyResources(this.cb_DiscretionaryLineBreak, "cb_DiscretionaryLineBreak");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_DiscretionaryLineBreak, 2);
            this.cb_DiscretionaryLineBreak.Name = "cb_DiscretionaryLineBreak";
            this.cb_DiscretionaryLineBreak.UseVisualStyleBackColor = true;
            this.cb_DiscretionaryLineBreak.CheckedChanged += new System.EventHandler(this.cb_DiscretionaryLineBreak_CheckedChanged);
            // 
            // cb_DiscretionaryHyphen
            // 
            resources.ApplyResources(this.cb_DiscretionaryHyphen, "cb_DiscretionaryHyphen");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_DiscretionaryHyphen, 2);
            this.cb_DiscretionaryHyphen.Name = "cb_DiscretionaryHyphen";
            this.cb_DiscretionaryHyphen.UseVisualStyleBackColor = true;
            this.cb_DiscretionaryHyphen.CheckedChanged += new System.EventHandler(this.cb_DiscretionaryHyphen_CheckedChanged);
            // 
            // cb_HiddenContional
            // 
            resources.ApplyResources(this.cb_HiddenContional, "cb_HiddenContional");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HiddenContional, 2);
            this.cb_HiddenContional.Name = "cb_HiddenContional";
            this.cb_HiddenContional.UseVisualStyleBackColor = true;
            this.cb_HiddenContional.CheckedChanged += new System.EventHandler(this.cb_HiddenContional_CheckedChanged);
            // 
            // cb_HiddenLayers
            // 
            resources.ApplyResources(this.cb_HiddenLayers, "cb_HiddenLayers");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HiddenLayers, 2);
            this.cb_HiddenLayers.Name = "cb_HiddenLayers";
            this.cb_HiddenLayers.UseVisualStyleBackColor = true;
            this.cb_HiddenLayers.CheckedChanged += new System.EventHandler(this.cb_HiddenLayers_CheckedChanged);
            // 
            // cb_CrossReference
            // 
            resources.ApplyResources(this.cb_CrossReference, "cb_CrossReference");
            this.cb_CrossReference.Checked = true;
            this.cb_CrossReference.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.cb_CrossReference, 2);
            this.cb_CrossReference.Name = "cb_CrossReference";
            this.cb_CrossReference.UseVisualStyleBackColor = true;
            this.cb_CrossReference.CheckedChanged += new System.EventHandler(this.cb_CrossReference_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cb_FootnoteOptions
            // 
            resources.ApplyResources(this.cb_FootnoteOptions, "cb_FootnoteOptions");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_FootnoteOptions, 2);
            this.cb_FootnoteOptions.Name = "cb_FootnoteOptions";
            this.cb_FootnoteOptions.UseVisualStyleBackColor = true;
            this.cb_FootnoteOptions.CheckedChanged += new System.EventHandler(this.cb_FootnoteOptions_CheckedChanged);
            // 
            // cb_ExtractMasterPages
            // 
            resources.ApplyResources(this.cb_ExtractMasterPages, "cb_ExtractMasterPages");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractMasterPages, 2);
            this.cb_ExtractMasterPages.Name = "cb_ExtractMasterPages";
            this.cb_ExtractMasterPages.UseVisualStyleBackColor = true;
            this.cb_ExtractMasterPages.CheckedChanged += new System.EventHandler(this.cb_ExtractMasterPages_CheckedChanged);
            // 
            // cb_ExtractAltText
            // 
            resources.ApplyResources(this.cb_ExtractAltText, "cb_ExtractAltText");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractAltText, 2);
            this.cb_ExtractAltText.Name = "cb_ExtractAltText";
            this.cb_ExtractAltText.UseVisualStyleBackColor = true;
            this.cb_ExtractAltText.CheckedChanged += new System.EventHandler(this.cb_ExtractAltText_CheckedChanged);
            // 
            // cb_RetainStudioComments
            // 
            resources.ApplyResources(this.cb_RetainStudioComments, "cb_RetainStudioComments");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_RetainStudioComments, 2);
            this.cb_RetainStudioComments.Name = "cb_RetainStudioComments";
            this.cb_RetainStudioComments.UseVisualStyleBackColor = true;
            this.cb_RetainStudioComments.CheckedChanged += new System.EventHandler(this.cb_RetainStudioComments_CheckedChanged);
            // 
            // cbl_FileInfo
            // 
            resources.ApplyResources(this.cbl_FileInfo, "cbl_FileInfo");
            this.cbl_FileInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbl_FileInfo.FormattingEnabled = true;
            this.cbl_FileInfo.Name = "cbl_FileInfo";
            this.cbl_FileInfo.SelectedIndexChanged += new System.EventHandler(this.cbl_FileInfo_SelectedIndexChanged);
            // 
            // cbl_HyperlinkExtractionType
            // 
            resources.ApplyResources(this.cbl_HyperlinkExtractionType, "cbl_HyperlinkExtractionType");
            this.cbl_HyperlinkExtractionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbl_HyperlinkExtractionType.FormattingEnabled = true;
            this.cbl_HyperlinkExtractionType.Name = "cbl_HyperlinkExtractionType";
            this.cbl_HyperlinkExtractionType.SelectedIndexChanged += new System.EventHandler(this.cbl_HyperlinkExtractionType_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupbox1);
            this.Name = "CommonSettingsControl";
            this.groupbox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupbox1;
        private System.Windows.Forms.CheckBox cb_HiddenLayers;
        private System.Windows.Forms.ComboBox cbl_HyperlinkExtractionType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cb_CrossReference;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cb_HiddenContional;
        private System.Windows.Forms.CheckBox cb_DiscretionaryHyphen;
        private System.Windows.Forms.CheckBox cb_DiscretionaryLineBreak;
        private System.Windows.Forms.ComboBox cbl_FileInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox cb_Skiptrackingkerning;
        private System.Windows.Forms.CheckBox cb_FootnoteOptions;
        private System.Windows.Forms.CheckBox cb_ExtractMasterPages;
        private System.Windows.Forms.CheckBox cb_CompatibilityCheck;
        private System.Windows.Forms.CheckBox cb_TrackingChanges;
        private System.Windows.Forms.CheckBox cb_ExtractAltText;
        private System.Windows.Forms.CheckBox cb_RetainStudioComments;
        private System.Windows.Forms.CheckBox cb_extractNumberFormatting;
    }
}
