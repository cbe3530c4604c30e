using Filters.UI.Common;

namespace Filters.UI.MSOffice.Excel
{
    partial class ExcelCommonSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExcelCommonSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_ReadContentByColumn = new System.Windows.Forms.CheckBox();
            this.cb_RetainStudioComments = new System.Windows.Forms.CheckBox();
            this.cb_ExtractNumericContent = new System.Windows.Forms.CheckBox();
            this.lblDocProps = new System.Windows.Forms.Label();
            this.cb_ExtractHyperlinks = new System.Windows.Forms.CheckBox();
            this.cb_ExtractAltText = new System.Windows.Forms.CheckBox();
            this.cb_ExtractSheetNames = new System.Windows.Forms.CheckBox();
            this.lblXlsElements = new System.Windows.Forms.Label();
            this.cb_HeadersFooters = new System.Windows.Forms.CheckBox();
            this.cb_HiddenContent = new System.Windows.Forms.CheckBox();
            this.cb_ExtractCommentsForTranslation = new System.Windows.Forms.CheckBox();
            this.lblXlsOtherSettings = new System.Windows.Forms.Label();
            this.cb_ProcessSpecialCharacterAsTag = new System.Windows.Forms.CheckBox();
            this.cb_SkipCharacterSpacingAndKerning = new System.Windows.Forms.CheckBox();
            this.cb_extractOptionalHyphens = new System.Windows.Forms.CheckBox();
            this.cbExtractDocProperties = new System.Windows.Forms.ComboBox();
            this.cb_DataValidation = new System.Windows.Forms.CheckBox();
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
            this.tableLayoutPanel1.Controls.Add(this.cb_DataValidation, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cb_ReadContentByColumn, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.cb_RetainStudioComments, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractNumericContent, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblDocProps, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractHyperlinks, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractAltText, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractSheetNames, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblXlsElements, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_HeadersFooters, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cb_HiddenContent, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractCommentsForTranslation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblXlsOtherSettings, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.cb_ProcessSpecialCharacterAsTag, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cb_SkipCharacterSpacingAndKerning, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.cb_extractOptionalHyphens, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.cbExtractDocProperties, 1, 9);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_ReadContentByColumn
            // 
            resources.ApplyResources(this.cb_ReadContentByColumn, "cb_ReadContentByColumn");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ReadContentByColumn, 2);
            this.cb_ReadContentByColumn.Name = "cb_ReadContentByColumn";
            this.cb_ReadContentByColumn.UseVisualStyleBackColor = true;
            this.cb_ReadContentByColumn.CheckedChanged += new System.EventHandler(this.cb_ReadContentByColumn_CheckedChanged);
            // 
            // cb_RetainStudioComments
            // 
            resources.ApplyResources(this.cb_RetainStudioComments, "cb_RetainStudioComments");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_RetainStudioComments, 2);
            this.cb_RetainStudioComments.Name = "cb_RetainStudioComments";
            this.cb_RetainStudioComments.UseVisualStyleBackColor = true;
            this.cb_RetainStudioComments.CheckedChanged += new System.EventHandler(this.cb_retainStudioComments_CheckedChanged);
            // 
            // cb_ExtractNumericContent
            // 
            resources.ApplyResources(this.cb_ExtractNumericContent, "cb_ExtractNumericContent");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractNumericContent, 2);
            this.cb_ExtractNumericContent.Name = "cb_ExtractNumericContent";
            this.cb_ExtractNumericContent.UseVisualStyleBackColor = true;
            this.cb_ExtractNumericContent.CheckedChanged += new System.EventHandler(this.cb_ExtractNumericContent_CheckedChanged);
            // 
            // lblDocProps
            // 
            resources.ApplyResources(this.lblDocProps, "lblDocProps");
            this.lblDocProps.Name = "lblDocProps";
            // 
            // cb_ExtractHyperlinks
            // 
            resources.ApplyResources(this.cb_ExtractHyperlinks, "cb_ExtractHyperlinks");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractHyperlinks, 2);
            this.cb_ExtractHyperlinks.Name = "cb_ExtractHyperlinks";
            this.cb_ExtractHyperlinks.UseVisualStyleBackColor = true;
            this.cb_ExtractHyperlinks.CheckedChanged += new System.EventHandler(this.cb_ExtractHyperlinks_CheckedChanged);
            // 
            // cb_ExtractAltText
            // 
            resources.ApplyResources(this.cb_ExtractAltText, "cb_ExtractAltText");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractAltText, 2);
            this.cb_ExtractAltText.Name = "cb_ExtractAltText";
            this.cb_ExtractAltText.UseVisualStyleBackColor = true;
            this.cb_ExtractAltText.CheckedChanged += new System.EventHandler(this.cb_ExtractAltText_CheckedChanged);
            // 
            // cb_ExtractSheetNames
            // 
            resources.ApplyResources(this.cb_ExtractSheetNames, "cb_ExtractSheetNames");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractSheetNames, 2);
            this.cb_ExtractSheetNames.Name = "cb_ExtractSheetNames";
            this.cb_ExtractSheetNames.UseVisualStyleBackColor = true;
            this.cb_ExtractSheetNames.CheckedChanged += new System.EventHandler(this.cb_ExtractSheetNames_CheckedChanged);
            // 
            // lblXlsElements
            // 
            resources.ApplyResources(this.lblXlsElements, "lblXlsElements");
            this.tableLayoutPanel1.SetColumnSpan(this.lblXlsElements, 2);
            this.lblXlsElements.Name = "lblXlsElements";
            // 
            // cb_HeadersFooters
            // 
            resources.ApplyResources(this.cb_HeadersFooters, "cb_HeadersFooters");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HeadersFooters, 2);
            this.cb_HeadersFooters.Name = "cb_HeadersFooters";
            this.cb_HeadersFooters.UseVisualStyleBackColor = true;
            this.cb_HeadersFooters.CheckedChanged += new System.EventHandler(this.cb_HeadersFooters_CheckedChanged);
            // 
            // cb_HiddenContent
            // 
            resources.ApplyResources(this.cb_HiddenContent, "cb_HiddenContent");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HiddenContent, 2);
            this.cb_HiddenContent.Name = "cb_HiddenContent";
            this.cb_HiddenContent.UseVisualStyleBackColor = true;
            this.cb_HiddenContent.CheckedChanged += new System.EventHandler(this.cb_HiddenContent_CheckedChanged);
            // 
            // cb_ExtractCommentsForTranslation
            // 
            resources.ApplyResources(this.cb_ExtractCommentsForTranslation, "cb_ExtractCommentsForTranslation");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractCommentsForTranslation, 2);
            this.cb_ExtractCommentsForTranslation.Name = "cb_ExtractCommentsForTranslation";
            this.cb_ExtractCommentsForTranslation.UseVisualStyleBackColor = true;
            this.cb_ExtractCommentsForTranslation.CheckedChanged += new System.EventHandler(this.cb_ExtractCommentsForTranslation_CheckedChanged);
            // 
            // lblXlsOtherSettings
            // 
            resources.ApplyResources(this.lblXlsOtherSettings, "lblXlsOtherSettings");
            this.tableLayoutPanel1.SetColumnSpan(this.lblXlsOtherSettings, 2);
            this.lblXlsOtherSettings.Name = "lblXlsOtherSettings";
            // 
            // cb_ProcessSpecialCharacterAsTag
            // 
            resources.ApplyResources(this.cb_ProcessSpecialCharacterAsTag, "cb_ProcessSpecialCharacterAsTag");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ProcessSpecialCharacterAsTag, 2);
            this.cb_ProcessSpecialCharacterAsTag.Name = "cb_ProcessSpecialCharacterAsTag";
            this.cb_ProcessSpecialCharacterAsTag.UseVisualStyleBackColor = true;
            this.cb_ProcessSpecialCharacterAsTag.CheckedChanged += new System.EventHandler(this.cb_ProcessSpecialCharacterAsTag_CheckedChanged);
            // 
            // cb_SkipCharacterSpacingAndKerning
            // 
            resources.ApplyResources(this.cb_SkipCharacterSpacingAndKerning, "cb_SkipCharacterSpacingAndKerning");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_SkipCharacterSpacingAndKerning, 2);
            this.cb_SkipCharacterSpacingAndKerning.Name = "cb_SkipCharacterSpacingAndKerning";
            this.cb_SkipCharacterSpacingAndKerning.UseVisualStyleBackColor = true;
            this.cb_SkipCharacterSpacingAndKerning.CheckedChanged += new System.EventHandler(this.cb_SkipCharacterSpacingAndKerning_CheckedChanged);
            // 
            // cb_extractOptionalHyphens
            // 
            resources.ApplyResources(this.cb_extractOptionalHyphens, "cb_extractOptionalHyphens");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_extractOptionalHyphens, 2);
            this.cb_extractOptionalHyphens.Name = "cb_extractOptionalHyphens";
            this.cb_extractOptionalHyphens.UseVisualStyleBackColor = true;
            this.cb_extractOptionalHyphens.CheckedChanged += new System.EventHandler(this.cb_extractOptionalHyphens_CheckedChanged);
            // 
            // cbExtractDocProperties
            // 
            resources.ApplyResources(this.cbExtractDocProperties, "cbExtractDocProperties");
            this.cbExtractDocProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtractDocProperties.FormattingEnabled = true;
            this.cbExtractDocProperties.Name = "cbExtractDocProperties";
            this.cbExtractDocProperties.SelectedIndexChanged += new System.EventHandler(this.cbDocProperties_SelectedIndexChanged);
            // 
            // cb_DataValidation
            // 
            resources.ApplyResources(this.cb_DataValidation, "cb_DataValidation");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_DataValidation, 2);
            this.cb_DataValidation.Name = "cb_DataValidation";
            this.cb_DataValidation.UseVisualStyleBackColor = true;
            this.cb_DataValidation.CheckedChanged += new System.EventHandler(this.cb_dataValidation_CheckedChanged);
            // 
            // ExcelCommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ExcelCommonSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblXlsElements;
        private System.Windows.Forms.CheckBox cb_HiddenContent;
        private System.Windows.Forms.CheckBox cb_ExtractSheetNames;
        private System.Windows.Forms.CheckBox cb_HeadersFooters;
        private System.Windows.Forms.CheckBox cb_ExtractCommentsForTranslation;
        private System.Windows.Forms.Label lblXlsOtherSettings;
        private System.Windows.Forms.CheckBox cb_ProcessSpecialCharacterAsTag;
        private System.Windows.Forms.CheckBox cb_SkipCharacterSpacingAndKerning;
        private System.Windows.Forms.CheckBox cb_ExtractAltText;
        private System.Windows.Forms.CheckBox cb_ExtractHyperlinks;
        private System.Windows.Forms.CheckBox cb_extractOptionalHyphens;
        private System.Windows.Forms.Label lblDocProps;
        private System.Windows.Forms.ComboBox cbExtractDocProperties;
        private System.Windows.Forms.CheckBox cb_ExtractNumericContent;
        private System.Windows.Forms.CheckBox cb_RetainStudioComments;
        private System.Windows.Forms.CheckBox cb_ReadContentByColumn;
        private System.Windows.Forms.CheckBox cb_DataValidation;
    }
}
