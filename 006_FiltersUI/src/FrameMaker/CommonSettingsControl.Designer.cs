namespace Filters.UI.FrameMaker
{
    partial class CommonSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_CompatibilityCheck = new System.Windows.Forms.CheckBox();
            this.ckbProcessReferenceFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessAutonumberFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessElementDefinitionFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessExternalDoc = new System.Windows.Forms.CheckBox();
            this.ckbProcessConditionalText = new System.Windows.Forms.CheckBox();
            this.ckbDisplaySpecialCharacterAsText = new System.Windows.Forms.CheckBox();
            this.ckbProcessSplFormatting = new System.Windows.Forms.CheckBox();
            this.ckbProcessMasterPage = new System.Windows.Forms.CheckBox();
            this.ckbConvertForcedLineBreakToInlineTag = new System.Windows.Forms.CheckBox();
            this.ckbProcessFileInfo = new System.Windows.Forms.CheckBox();
            this.ckbRemoveDiscHyphens = new System.Windows.Forms.CheckBox();
            this.ckbCreateSegmentForEachIndex = new System.Windows.Forms.CheckBox();
            this.ckbCreateExcludeIndexMarkers = new System.Windows.Forms.CheckBox();
            this.ckbProcessVariableFormats = new System.Windows.Forms.CheckBox();
            this.ckbProcessReferencePage = new System.Windows.Forms.CheckBox();
            this.cmbVariableFormat = new System.Windows.Forms.ComboBox();
            this.cmbReferencePage = new System.Windows.Forms.ComboBox();
            this.ckbProcessElementAttributeValues = new System.Windows.Forms.CheckBox();
            this.ckProcessExternalXrefs = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.cb_CompatibilityCheck, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessReferenceFormats, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessAutonumberFormats, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessElementDefinitionFormats, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessExternalDoc, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessConditionalText, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.ckbDisplaySpecialCharacterAsText, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessSplFormatting, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessMasterPage, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.ckbConvertForcedLineBreakToInlineTag, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessFileInfo, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.ckbRemoveDiscHyphens, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.ckbCreateSegmentForEachIndex, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.ckbCreateExcludeIndexMarkers, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessVariableFormats, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessReferencePage, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.cmbVariableFormat, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.cmbReferencePage, 1, 17);
            this.tableLayoutPanel1.Controls.Add(this.ckbProcessElementAttributeValues, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.ckProcessExternalXrefs, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_CompatibilityCheck
            // 
            resources.ApplyResources(this.cb_CompatibilityCheck, "cb_CompatibilityCheck");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_CompatibilityCheck, 2);
            this.cb_CompatibilityCheck.Name = "cb_CompatibilityCheck";
            this.cb_CompatibilityCheck.UseVisualStyleBackColor = true;
            // 
            // ckbProcessReferenceFormats
            // 
            resources.ApplyResources(this.ckbProcessReferenceFormats, "ckbProcessReferenceFormats");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessReferenceFormats, 2);
            this.ckbProcessReferenceFormats.Name = "ckbProcessReferenceFormats";
            this.ckbProcessReferenceFormats.UseVisualStyleBackColor = true;
            // 
            // ckbProcessAutonumberFormats
            // 
            resources.ApplyResources(this.ckbProcessAutonumberFormats, "ckbProcessAutonumberFormats");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessAutonumberFormats, 2);
            this.ckbProcessAutonumberFormats.Name = "ckbProcessAutonumberFormats";
            this.ckbProcessAutonumberFormats.UseVisualStyleBackColor = true;
            // 
            // ckbProcessElementDefinitionFormats
            // 
            resources.ApplyResources(this.ckbProcessElementDefinitionFormats, "ckbProcessElementDefinitionFormats");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessElementDefinitionFormats, 2);
            this.ckbProcessElementDefinitionFormats.Name = "ckbProcessElementDefinitionFormats";
            this.ckbProcessElementDefinitionFormats.UseVisualStyleBackColor = true;
            // 
            // ckbProcessExternalDoc
            // 
            resources.ApplyResources(this.ckbProcessExternalDoc, "ckbProcessExternalDoc");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessExternalDoc, 2);
            this.ckbProcessExternalDoc.Name = "ckbProcessExternalDoc";
            this.ckbProcessExternalDoc.UseVisualStyleBackColor = true;
            // 
            // ckbProcessConditionalText
            // 
            resources.ApplyResources(this.ckbProcessConditionalText, "ckbProcessConditionalText");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessConditionalText, 2);
            this.ckbProcessConditionalText.Name = "ckbProcessConditionalText";
            this.ckbProcessConditionalText.UseVisualStyleBackColor = true;
            // 
            // ckbDisplaySpecialCharacterAsText
            // 
            resources.ApplyResources(this.ckbDisplaySpecialCharacterAsText, "ckbDisplaySpecialCharacterAsText");
            this.ckbDisplaySpecialCharacterAsText.Checked = true;
            this.ckbDisplaySpecialCharacterAsText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.ckbDisplaySpecialCharacterAsText, 2);
            this.ckbDisplaySpecialCharacterAsText.Name = "ckbDisplaySpecialCharacterAsText";
            this.ckbDisplaySpecialCharacterAsText.UseVisualStyleBackColor = true;
            // 
            // ckbProcessSplFormatting
            // 
            resources.ApplyResources(this.ckbProcessSplFormatting, "ckbProcessSplFormatting");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessSplFormatting, 2);
            this.ckbProcessSplFormatting.Name = "ckbProcessSplFormatting";
            this.ckbProcessSplFormatting.UseVisualStyleBackColor = true;
            // 
            // ckbProcessMasterPage
            // 
            resources.ApplyResources(this.ckbProcessMasterPage, "ckbProcessMasterPage");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessMasterPage, 2);
            this.ckbProcessMasterPage.Name = "ckbProcessMasterPage";
            this.ckbProcessMasterPage.UseVisualStyleBackColor = true;
            // 
            // ckbConvertForcedLineBreakToInlineTag
            // 
            resources.ApplyResources(this.ckbConvertForcedLineBreakToInlineTag, "ckbConvertForcedLineBreakToInlineTag");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbConvertForcedLineBreakToInlineTag, 2);
            this.ckbConvertForcedLineBreakToInlineTag.Name = "ckbConvertForcedLineBreakToInlineTag";
            this.ckbConvertForcedLineBreakToInlineTag.UseVisualStyleBackColor = true;
            // 
            // ckbProcessFileInfo
            // 
            resources.ApplyResources(this.ckbProcessFileInfo, "ckbProcessFileInfo");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessFileInfo, 2);
            this.ckbProcessFileInfo.Name = "ckbProcessFileInfo";
            this.ckbProcessFileInfo.UseVisualStyleBackColor = true;
            // 
            // ckbRemoveDiscHyphens
            // 
            resources.ApplyResources(this.ckbRemoveDiscHyphens, "ckbRemoveDiscHyphens");
            this.ckbRemoveDiscHyphens.Checked = true;
            this.ckbRemoveDiscHyphens.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.ckbRemoveDiscHyphens, 2);
            this.ckbRemoveDiscHyphens.Name = "ckbRemoveDiscHyphens";
            this.ckbRemoveDiscHyphens.UseVisualStyleBackColor = true;
            // 
            // ckbCreateSegmentForEachIndex
            // 
            resources.ApplyResources(this.ckbCreateSegmentForEachIndex, "ckbCreateSegmentForEachIndex");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbCreateSegmentForEachIndex, 2);
            this.ckbCreateSegmentForEachIndex.Name = "ckbCreateSegmentForEachIndex";
            this.ckbCreateSegmentForEachIndex.UseVisualStyleBackColor = true;
            // 
            // ckbCreateExcludeIndexMarkers
            // 
            resources.ApplyResources(this.ckbCreateExcludeIndexMarkers, "ckbCreateExcludeIndexMarkers");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbCreateExcludeIndexMarkers, 2);
            this.ckbCreateExcludeIndexMarkers.Name = "ckbCreateExcludeIndexMarkers";
            this.ckbCreateExcludeIndexMarkers.UseVisualStyleBackColor = true;
            // 
            // ckbProcessVariableFormats
            // 
            resources.ApplyResources(this.ckbProcessVariableFormats, "ckbProcessVariableFormats");
            this.ckbProcessVariableFormats.Name = "ckbProcessVariableFormats";
            this.ckbProcessVariableFormats.UseVisualStyleBackColor = true;
            this.ckbProcessVariableFormats.CheckedChanged += new System.EventHandler(this.ckbProcessVariableFormats_CheckedChanged);
            // 
            // ckbProcessReferencePage
            // 
            resources.ApplyResources(this.ckbProcessReferencePage, "ckbProcessReferencePage");
            this.ckbProcessReferencePage.Name = "ckbProcessReferencePage";
            this.ckbProcessReferencePage.UseVisualStyleBackColor = true;
            this.ckbProcessReferencePage.CheckedChanged += new System.EventHandler(this.ckbProcessReferencePage_CheckedChanged);
            // 
            // cmbVariableFormat
            // 
            resources.ApplyResources(this.cmbVariableFormat, "cmbVariableFormat");
            this.tableLayoutPanel1.SetColumnSpan(this.cmbVariableFormat, 2);
            this.cmbVariableFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVariableFormat.FormattingEnabled = true;
            this.cmbVariableFormat.Items.AddRange(new object[] {
            resources.GetString("cmbVariableFormat.Items"),
            resources.GetString("cmbVariableFormat.Items1")});
            this.cmbVariableFormat.Name = "cmbVariableFormat";
            // 
            // cmbReferencePage
            // 
            resources.ApplyResources(this.cmbReferencePage, "cmbReferencePage");
            this.tableLayoutPanel1.SetColumnSpan(this.cmbReferencePage, 2);
            this.cmbReferencePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReferencePage.FormattingEnabled = true;
            this.cmbReferencePage.Items.AddRange(new object[] {
            resources.GetString("cmbReferencePage.Items"),
            resources.GetString("cmbReferencePage.Items1"),
            resources.GetString("cmbReferencePage.Items2")});
            this.cmbReferencePage.Name = "cmbReferencePage";
            // 
            // ckbProcessElementAttributeValues
            // 
            resources.ApplyResources(this.ckbProcessElementAttributeValues, "ckbProcessElementAttributeValues");
            this.tableLayoutPanel1.SetColumnSpan(this.ckbProcessElementAttributeValues, 2);
            this.ckbProcessElementAttributeValues.Name = "ckbProcessElementAttributeValues";
            this.ckbProcessElementAttributeValues.UseVisualStyleBackColor = true;
            // 
            // ckProcessExternalXrefs
            // 
            resources.ApplyResources(this.ckProcessExternalXrefs, "ckProcessExternalXrefs");
            this.tableLayoutPanel1.SetColumnSpan(this.ckProcessExternalXrefs, 2);
            this.ckProcessExternalXrefs.Name = "ckProcessExternalXrefs";
            this.ckProcessExternalXrefs.UseVisualStyleBackColor = true;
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

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox ckbProcessReferenceFormats;
        private System.Windows.Forms.CheckBox ckbProcessAutonumberFormats;
        private System.Windows.Forms.CheckBox ckbProcessElementDefinitionFormats;
        private System.Windows.Forms.CheckBox ckbProcessExternalDoc;
        private System.Windows.Forms.CheckBox ckbProcessConditionalText;
        private System.Windows.Forms.CheckBox ckbDisplaySpecialCharacterAsText;
        private System.Windows.Forms.CheckBox ckbProcessSplFormatting;
        private System.Windows.Forms.CheckBox ckbProcessMasterPage;
        private System.Windows.Forms.CheckBox ckbConvertForcedLineBreakToInlineTag;
        private System.Windows.Forms.CheckBox ckbProcessFileInfo;
        private System.Windows.Forms.CheckBox ckbRemoveDiscHyphens;
        private System.Windows.Forms.CheckBox ckbCreateSegmentForEachIndex;
        private System.Windows.Forms.CheckBox ckbCreateExcludeIndexMarkers;
        private System.Windows.Forms.CheckBox ckbProcessVariableFormats;
        private System.Windows.Forms.CheckBox ckbProcessReferencePage;
        private System.Windows.Forms.ComboBox cmbVariableFormat;
        private System.Windows.Forms.ComboBox cmbReferencePage;
        private System.Windows.Forms.CheckBox cb_CompatibilityCheck;
        private System.Windows.Forms.CheckBox ckbProcessElementAttributeValues;
        private System.Windows.Forms.CheckBox ckProcessExternalXrefs;
    }
}
