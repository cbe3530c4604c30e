/*
 * Settings panel that edits a CommonSettings object in place: assigning Settings copies every
 * value into the checkboxes and two drop-downs. From then on, each control's change handler writes
 * its own value straight back into that same object. The drop-downs hold wrapper items whose
 * ToString gives the visible text and whose property carries the enum value. Two index-mapping
 * helpers translate a stored enum into a list position, so their numbers must follow the order in
 * which LoadComponents adds the items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Filters.UI.MSOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MSOffice.Word
{
    public class WordCommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        #region Fields

        /// <summary>
        /// The object being edited; handlers write into it immediately, so there is no separate
        /// apply step. It is null until Settings is assigned.
        /// </summary>
        private CommonSettings _settings;
        /// <summary>
        /// Container that owns the tooltip component; it is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private GroupBox groupOtherSettings;
        private ToolTip toolTipComments;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox checkApplyTrackChanges;
        private GroupBox comments;
        private CheckBox retainStudioComments;
        private CheckBox checkDisplaySpCLCharAsTag;
        private CheckBox cbExtractHiddenText;
        private CheckBox checkDisplayAdvancedFontFormatting;
        private CheckBox checkBoxtw4winMark;
        private CheckBox checkExtractHyperlinks;
        private CheckBox checkDisplayComplexScriptAndAsianFont;
        /// <summary>
        /// Holds DocumentProperties items in the order added by LoadComponents; its indices must
        /// agree with GetMultiSelectionPropertyIndex.
        /// </summary>
        private ComboBox cbl_FileInfo;
        private Label label1;
        private CheckBox commentsForTranslation;
        private CheckBox cbExtractAlternativeText;
        private GroupBox contentControls;
        private CheckBox processListItemValues;
        private CheckBox processLockedContentControls;
        private CheckBox checkExtractCustomNumbering;
        /// <summary>
        /// Holds TagIssuesResolution items in LoadComponents order, matched by the
        /// TagIssuesSettingValues overload of GetMultiSelectionPropertyIndex.
        /// </summary>
        private ComboBox cbl_TagIssues;
        private Label label2;
        private CheckBox checkExtractMathExpressions;
        private CheckBox checkExtractOptionalHyphens;
        private CheckBox checkExtractEmbeddedExcelChartsAndSheets;
        private CheckBox checkChangeDateTimeFormat;

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because LoadComponents fills the combo boxes it
        /// creates. Settings stays null until the host assigns it.
        /// </summary>
        public WordCommonSettingsControl()
        {
            InitializeComponent();
            LoadComponents();
        }

        #endregion

        #region IFileTypeSettingsAware

        public CommonSettings Settings
        {
            get { return _settings; }
            // Assigning a new object refreshes every control at once, so the panel always shows
            // the object it is editing.
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copying a value into Checked or SelectedIndex raises that control's handler, which
        /// writes the same value back into _settings, so the round trip leaves it unchanged. This
        /// needs _settings set and the combo boxes already filled, or the SelectedIndex assignments
        /// would be out of range.
        /// </summary>
        public void UpdateControl()
        {
            checkDisplaySpCLCharAsTag.Checked = _settings.ProcessSpecialCharacterAsTag;
            cbl_FileInfo.SelectedIndex = GetMultiSelectionPropertyIndex(_settings.ExtractDocumentPropertiesOption);
            cbl_TagIssues.SelectedIndex = GetMultiSelectionPropertyIndex(_settings.ProcessTagIssues);
            checkDisplayAdvancedFontFormatting.Checked = _settings.SkipAdvancedFontFormatting;
            checkDisplayComplexScriptAndAsianFont.Checked = _settings.SkipComplexScriptAndAsianTextFont;
            checkBoxtw4winMark.Checked = _settings.Processtw4WinMarkstyle;
            cbExtractHiddenText.Checked = _settings.ExtractHiddenTextForTranslation;
            checkExtractHyperlinks.Checked = _settings.ExtractHyperlinks;
            checkApplyTrackChanges.Checked = _settings.ApplyTrackChangesBeforeOpening;
            commentsForTranslation.Checked = _settings.ExtractCommentsForTranslation;
            retainStudioComments.Checked = _settings.WriteStudioCommentsToTarget;
            // Reads through the Settings getter, which returns the same _settings field.
            processLockedContentControls.Checked = Settings.ProcessLockedContentControls;
            processListItemValues.Checked = Settings.ProcessContentControlComboBoxValues;
            cbExtractAlternativeText.Checked = _settings.ExtractAlternativeTextForTranslation;
            checkExtractCustomNumbering.Checked = _settings.ExtractCustomNumbering;
            checkExtractMathExpressions.Checked = _settings.ExtractMathematicalExpressions;
            checkExtractOptionalHyphens.Checked = _settings.ExtractOptionalHyphens;
            checkExtractEmbeddedExcelChartsAndSheets.Checked = _settings.ExtractEmbeddedExcelChartsAndSheets;
            checkChangeDateTimeFormat.Checked = _settings.ChangeDateTimeFormat;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Item order fixes the list positions: ExtractAll is added second, so it sits at index 1,
        /// and GetMultiSelectionPropertyIndex returns 1 for it.
        /// </summary>
        private void LoadComponents()
        {
            cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.DontExtract));
            cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.ExtractAll));
            cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.ExtractSummary));
            cbl_FileInfo.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.ExtractCustom));

            cbl_TagIssues.Items.Add(new TagIssuesResolution(TagIssuesSettingValues.UseSourceSegment));
            cbl_TagIssues.Items.Add(new TagIssuesResolution(TagIssuesSettingValues.ContinueWithErrors));
            cbl_TagIssues.Items.Add(new TagIssuesResolution(TagIssuesSettingValues.Stop));
        }

        /// <summary>
        /// Each CheckedChanged handler writes one checkbox into one setting, which assumes Settings
        /// has been assigned before any change event fires.
        /// </summary>
        private void checkDisplaySpCLCharAsTag_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessSpecialCharacterAsTag = checkDisplaySpCLCharAsTag.Checked;
        }

        private void checkDisplayAdvancedFontFormatting_CheckedChanged(object sender, EventArgs e)
        {
            _settings.SkipAdvancedFontFormatting = checkDisplayAdvancedFontFormatting.Checked;
        }
        
        private void checkBoxtw4winMark_CheckedChanged(object sender, EventArgs e)
        {
            _settings.Processtw4WinMarkstyle = checkBoxtw4winMark.Checked;
        }

        private void cbExtractHiddenText_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHiddenTextForTranslation = cbExtractHiddenText.Checked;
        }

        private void retainStudioComments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WriteStudioCommentsToTarget = retainStudioComments.Checked;
        }

        private void checkExtractHyperlinks_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHyperlinks = checkExtractHyperlinks.Checked;
        }

        
        private void cbExtractAlternativeText_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractAlternativeTextForTranslation = cbExtractAlternativeText.Checked;
        }

        private void checkApplyTrackChanges_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ApplyTrackChangesBeforeOpening = checkApplyTrackChanges.Checked;
        }

        private void checkDisplayComplexScriptAndAsianFont_CheckedChanged(object sender, EventArgs e)
        {
            _settings.SkipComplexScriptAndAsianTextFont = checkDisplayComplexScriptAndAsianFont.Checked;
        }

        private void processLockedContentControls_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessLockedContentControls = processLockedContentControls.Checked;
        }

        private void processListItemValues_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessContentControlComboBoxValues = processListItemValues.Checked;
        }

        private void cbl_FileInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is one of the DocumentProperties wrappers added in LoadComponents, so
            // the cast recovers the enum value it carries.
            _settings.ExtractDocumentPropertiesOption = ((DocumentProperties) cbl_FileInfo.SelectedItem).SelectedPropertyOptions;
        }

        private void cbl_TagIssues_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast recovers the enum value from the TagIssuesResolution wrapper chosen in the
            // list.
            _settings.ProcessTagIssues = ((TagIssuesResolution) cbl_TagIssues.SelectedItem).Selected;
        }

        /// <summary>
        /// Turns an option into its position in cbl_FileInfo. Any unlisted value selects 0, the
        /// DontExtract entry, which matches the fallback text in DocumentProperties.
        /// </summary>
        private static int GetMultiSelectionPropertyIndex(ExtractDocumentPropertiesOptions value)
        {
            switch (value)
            {
                case ExtractDocumentPropertiesOptions.DontExtract:
                    return 0;
                case ExtractDocumentPropertiesOptions.ExtractAll:
                    return 1;
                case ExtractDocumentPropertiesOptions.ExtractSummary:
                    return 2;
                case ExtractDocumentPropertiesOptions.ExtractCustom:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Positions follow the add order in LoadComponents. An unlisted value selects index 0,
        /// UseSourceSegment, even though TagIssuesResolution would show it as empty text.
        /// </summary>
        private static int GetMultiSelectionPropertyIndex(TagIssuesSettingValues value)
        {
            switch (value)
            {
                case TagIssuesSettingValues.UseSourceSegment:
                    return 0;
                case TagIssuesSettingValues.ContinueWithErrors:
                    return 1;
                case TagIssuesSettingValues.Stop:
                    return 2;
                default:
                    return 0;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Same pattern as the handlers above: one checkbox written directly into one setting.
        /// </summary>
        private void commentsForTranslation_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractCommentsForTranslation = commentsForTranslation.Checked;
        }

        private void checkExtractCustomNumbering_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractCustomNumbering = checkExtractCustomNumbering.Checked;
        }

        private void checkExtractMathExpressions_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractMathematicalExpressions = checkExtractMathExpressions.Checked;
        }

        private void checkExtractOptionalHyphens_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractOptionalHyphens = checkExtractOptionalHyphens.Checked;
        }

        private void checkExtractEmbeddedExcelChartsAndSheets_CheckedChanged(object sender,EventArgs e)
        {
            _settings.ExtractEmbeddedExcelChartsAndSheets = checkExtractEmbeddedExcelChartsAndSheets.Checked;
        }

        private void checkChangeDateTimeFormat_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ChangeDateTimeFormat = checkChangeDateTimeFormat.Checked;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the container that owns the tooltip, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the checkboxes fill rows 0 to 12 of tableLayoutPanel1, most spanning
        /// both columns. The two labels sit in column 0 of rows 13 and 14 with their drop-downs
        /// beside them in column 1, and the comments and content-control group boxes take rows 15
        /// and 16. Texts, sizes and tooltips come from the resource file through ApplyResources,
        /// and each input is wired to its handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Filters.UI.MSOffice.Word.WordCommonSettingsControl));
            this.groupOtherSettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkChangeDateTimeFormat = new System.Windows.Forms.CheckBox();
            this.checkExtractEmbeddedExcelChartsAndSheets = new System.Windows.Forms.CheckBox();
            this.cbl_TagIssues = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkApplyTrackChanges = new System.Windows.Forms.CheckBox();
            this.checkExtractCustomNumbering = new System.Windows.Forms.CheckBox();
            this.comments = new System.Windows.Forms.GroupBox();
            this.commentsForTranslation = new System.Windows.Forms.CheckBox();
            this.retainStudioComments = new System.Windows.Forms.CheckBox();
            this.checkDisplaySpCLCharAsTag = new System.Windows.Forms.CheckBox();
            this.cbExtractHiddenText = new System.Windows.Forms.CheckBox();
            this.checkDisplayAdvancedFontFormatting = new System.Windows.Forms.CheckBox();
            this.checkDisplayComplexScriptAndAsianFont = new System.Windows.Forms.CheckBox();
            this.contentControls = new System.Windows.Forms.GroupBox();
            this.processListItemValues = new System.Windows.Forms.CheckBox();
            this.processLockedContentControls = new System.Windows.Forms.CheckBox();
            this.cbl_FileInfo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxtw4winMark = new System.Windows.Forms.CheckBox();
            this.checkExtractHyperlinks = new System.Windows.Forms.CheckBox();
            this.cbExtractAlternativeText = new System.Windows.Forms.CheckBox();
            this.checkExtractMathExpressions = new System.Windows.Forms.CheckBox();
            this.checkExtractOptionalHyphens = new System.Windows.Forms.CheckBox();
            this.toolTipComments = new System.Windows.Forms.ToolTip(this.components);
            this.groupOtherSettings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.comments.SuspendLayout();
            this.contentControls.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.groupOtherSettings, "groupOtherSettings");
            this.groupOtherSettings.Controls.Add(this.tableLayoutPanel1);
            this.groupOtherSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupOtherSettings.Name = "groupOtherSettings";
            this.groupOtherSettings.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkChangeDateTimeFormat, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.checkExtractEmbeddedExcelChartsAndSheets, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.checkApplyTrackChanges, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.checkExtractCustomNumbering, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.comments, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.checkDisplaySpCLCharAsTag, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbExtractHiddenText, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkDisplayAdvancedFontFormatting, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkDisplayComplexScriptAndAsianFont, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.contentControls, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxtw4winMark, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkExtractHyperlinks, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbExtractAlternativeText, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.checkExtractMathExpressions, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.checkExtractOptionalHyphens, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.cbl_FileInfo, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.cbl_TagIssues, 1, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            resources.ApplyResources(this.checkChangeDateTimeFormat, "checkChangeDateTimeFormat");
            this.tableLayoutPanel1.SetColumnSpan(this.checkChangeDateTimeFormat, 2);
            this.checkChangeDateTimeFormat.Name = "checkChangeDateTimeFormat";
            this.checkChangeDateTimeFormat.UseVisualStyleBackColor = true;
            this.checkChangeDateTimeFormat.CheckedChanged += new System.EventHandler(this.checkChangeDateTimeFormat_CheckedChanged);

            resources.ApplyResources(this.checkExtractEmbeddedExcelChartsAndSheets, "checkExtractEmbeddedExcelChartsAndSheets");
            this.tableLayoutPanel1.SetColumnSpan(this.checkExtractEmbeddedExcelChartsAndSheets, 2);
            this.checkExtractEmbeddedExcelChartsAndSheets.Name = "checkExtractEmbeddedExcelChartsAndSheets";
            this.checkExtractEmbeddedExcelChartsAndSheets.UseVisualStyleBackColor = true;
            this.checkExtractEmbeddedExcelChartsAndSheets.CheckedChanged += new System.EventHandler(this.checkExtractEmbeddedExcelChartsAndSheets_CheckedChanged);

            resources.ApplyResources(this.cbl_TagIssues, "cbl_TagIssues");
            this.cbl_TagIssues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbl_TagIssues.FormattingEnabled = true;
            this.cbl_TagIssues.Name = "cbl_TagIssues";
            this.cbl_TagIssues.SelectedIndexChanged += new System.EventHandler(this.cbl_TagIssues_SelectedIndexChanged);

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            resources.ApplyResources(this.checkApplyTrackChanges, "checkApplyTrackChanges");
            this.tableLayoutPanel1.SetColumnSpan(this.checkApplyTrackChanges, 2);
            this.checkApplyTrackChanges.Name = "checkApplyTrackChanges";
            this.checkApplyTrackChanges.UseVisualStyleBackColor = true;
            this.checkApplyTrackChanges.CheckedChanged += new System.EventHandler(this.checkApplyTrackChanges_CheckedChanged);

            resources.ApplyResources(this.checkExtractCustomNumbering, "checkExtractCustomNumbering");
            this.tableLayoutPanel1.SetColumnSpan(this.checkExtractCustomNumbering, 2);
            this.checkExtractCustomNumbering.Name = "checkExtractCustomNumbering";
            this.checkExtractCustomNumbering.UseVisualStyleBackColor = true;
            this.checkExtractCustomNumbering.CheckedChanged += new System.EventHandler(this.checkExtractCustomNumbering_CheckedChanged);

            this.tableLayoutPanel1.SetColumnSpan(this.comments, 2);
            this.comments.Controls.Add(this.commentsForTranslation);
            this.comments.Controls.Add(this.retainStudioComments);
            resources.ApplyResources(this.comments, "comments");
            this.comments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comments.Name = "comments";
            this.comments.TabStop = false;

            resources.ApplyResources(this.commentsForTranslation, "commentsForTranslation");
            this.commentsForTranslation.Name = "commentsForTranslation";
            this.commentsForTranslation.UseVisualStyleBackColor = true;
            this.commentsForTranslation.CheckedChanged += new System.EventHandler(this.commentsForTranslation_CheckedChanged);

            resources.ApplyResources(this.retainStudioComments, "retainStudioComments");
            this.retainStudioComments.Name = "retainStudioComments";
            this.toolTipComments.SetToolTip(this.retainStudioComments, resources.GetString("retainStudioComments.ToolTip"));
            this.retainStudioComments.UseVisualStyleBackColor = true;
            this.retainStudioComments.CheckedChanged += new System.EventHandler(this.retainStudioComments_CheckedChanged);

            resources.ApplyResources(this.checkDisplaySpCLCharAsTag, "checkDisplaySpCLCharAsTag");
            this.tableLayoutPanel1.SetColumnSpan(this.checkDisplaySpCLCharAsTag, 2);
            this.checkDisplaySpCLCharAsTag.Name = "checkDisplaySpCLCharAsTag";
            this.toolTipComments.SetToolTip(this.checkDisplaySpCLCharAsTag, resources.GetString("checkDisplaySpCLCharAsTag.ToolTip"));
            this.checkDisplaySpCLCharAsTag.UseVisualStyleBackColor = true;
            this.checkDisplaySpCLCharAsTag.CheckedChanged += new System.EventHandler(this.checkDisplaySpCLCharAsTag_CheckedChanged);

            resources.ApplyResources(this.cbExtractHiddenText, "cbExtractHiddenText");
            this.tableLayoutPanel1.SetColumnSpan(this.cbExtractHiddenText, 2);
            this.cbExtractHiddenText.Name = "cbExtractHiddenText";
            this.toolTipComments.SetToolTip(this.cbExtractHiddenText, resources.GetString("cbExtractHiddenText.ToolTip"));
            this.cbExtractHiddenText.UseVisualStyleBackColor = true;
            this.cbExtractHiddenText.CheckedChanged += new System.EventHandler(this.cbExtractHiddenText_CheckedChanged);

            resources.ApplyResources(this.checkDisplayAdvancedFontFormatting, "checkDisplayAdvancedFontFormatting");
            this.tableLayoutPanel1.SetColumnSpan(this.checkDisplayAdvancedFontFormatting, 2);
            this.checkDisplayAdvancedFontFormatting.Name = "checkDisplayAdvancedFontFormatting";
            this.checkDisplayAdvancedFontFormatting.UseVisualStyleBackColor = true;
            this.checkDisplayAdvancedFontFormatting.CheckedChanged += new System.EventHandler(this.checkDisplayAdvancedFontFormatting_CheckedChanged);

            resources.ApplyResources(this.checkDisplayComplexScriptAndAsianFont, "checkDisplayComplexScriptAndAsianFont");
            this.tableLayoutPanel1.SetColumnSpan(this.checkDisplayComplexScriptAndAsianFont, 2);
            this.checkDisplayComplexScriptAndAsianFont.Name = "checkDisplayComplexScriptAndAsianFont";
            this.checkDisplayComplexScriptAndAsianFont.UseVisualStyleBackColor = true;
            this.checkDisplayComplexScriptAndAsianFont.CheckedChanged += new System.EventHandler(this.checkDisplayComplexScriptAndAsianFont_CheckedChanged);

            this.tableLayoutPanel1.SetColumnSpan(this.contentControls, 2);
            this.contentControls.Controls.Add(this.processListItemValues);
            this.contentControls.Controls.Add(this.processLockedContentControls);
            resources.ApplyResources(this.contentControls, "contentControls");
            this.contentControls.Name = "contentControls";
            this.contentControls.TabStop = false;

            this.processListItemValues.AllowDrop = true;
            resources.ApplyResources(this.processListItemValues, "processListItemValues");
            this.processListItemValues.Name = "processListItemValues";
            this.processListItemValues.UseVisualStyleBackColor = true;
            this.processListItemValues.CheckedChanged += new System.EventHandler(this.processListItemValues_CheckedChanged);

            resources.ApplyResources(this.processLockedContentControls, "processLockedContentControls");
            this.processLockedContentControls.Name = "processLockedContentControls";
            this.processLockedContentControls.UseVisualStyleBackColor = true;
            this.processLockedContentControls.CheckedChanged += new System.EventHandler(this.processLockedContentControls_CheckedChanged);

            resources.ApplyResources(this.cbl_FileInfo, "cbl_FileInfo");
            this.cbl_FileInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbl_FileInfo.FormattingEnabled = true;
            this.cbl_FileInfo.Name = "cbl_FileInfo";
            this.cbl_FileInfo.SelectedIndexChanged += new System.EventHandler(this.cbl_FileInfo_SelectedIndexChanged);

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.checkBoxtw4winMark, "checkBoxtw4winMark");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxtw4winMark, 2);
            this.checkBoxtw4winMark.Name = "checkBoxtw4winMark";
            this.checkBoxtw4winMark.UseVisualStyleBackColor = true;
            this.checkBoxtw4winMark.CheckedChanged += new System.EventHandler(this.checkBoxtw4winMark_CheckedChanged);

            resources.ApplyResources(this.checkExtractHyperlinks, "checkExtractHyperlinks");
            this.tableLayoutPanel1.SetColumnSpan(this.checkExtractHyperlinks, 2);
            this.checkExtractHyperlinks.Name = "checkExtractHyperlinks";
            this.checkExtractHyperlinks.UseVisualStyleBackColor = true;
            this.checkExtractHyperlinks.CheckedChanged += new System.EventHandler(this.checkExtractHyperlinks_CheckedChanged);

            resources.ApplyResources(this.cbExtractAlternativeText, "cbExtractAlternativeText");
            this.tableLayoutPanel1.SetColumnSpan(this.cbExtractAlternativeText, 2);
            this.cbExtractAlternativeText.Name = "cbExtractAlternativeText";
            this.cbExtractAlternativeText.UseVisualStyleBackColor = true;
            this.cbExtractAlternativeText.CheckedChanged += new System.EventHandler(this.cbExtractAlternativeText_CheckedChanged);
            
            resources.ApplyResources(this.checkExtractMathExpressions, "checkExtractMathExpressions");
            this.checkExtractMathExpressions.Name = "checkExtractMathExpressions";
            this.checkExtractMathExpressions.UseVisualStyleBackColor = true;
            this.checkExtractMathExpressions.CheckedChanged += new System.EventHandler(this.checkExtractMathExpressions_CheckedChanged);
            
            resources.ApplyResources(this.checkExtractOptionalHyphens, "checkExtractOptionalHyphens");
            this.checkExtractOptionalHyphens.Name = "checkExtractOptionalHyphens";
            this.checkExtractOptionalHyphens.UseVisualStyleBackColor = true;
            this.checkExtractOptionalHyphens.CheckedChanged += new System.EventHandler(this.checkExtractOptionalHyphens_CheckedChanged);
            
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOtherSettings);
            this.Name = "WordCommonSettingsControl";
            this.groupOtherSettings.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.comments.ResumeLayout(false);
            this.comments.PerformLayout();
            this.contentControls.ResumeLayout(false);
            this.contentControls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
