/*
 * Lets the user edit a PowerPoint CommonSettings object through check boxes and two drop-down
 * lists. Assigning Settings stores the object and calls UpdateUI, which copies every value into
 * the widgets. From then on, each CheckedChanged or SelectedIndexChanged handler writes its
 * widget's state straight back into that same object, so there is no separate save step. The
 * drop-downs are filled in the constructor before any settings arrive, and their item order is
 * what the index-mapping helpers assume. Settings must be assigned before the user touches a
 * widget, because every handler dereferences it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Settings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MSOffice.PowerPoint
{
    /// <summary>
    ///   Windows designer user interface to edit PowerPoint object model settings
    /// </summary>
    public class PowerPointCommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        /// <summary>
        /// Every handler writes into this object; it stays null until Settings is assigned.
        /// </summary>
        private CommonSettings _settings;

        public CommonSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                // The value must not be null, because UpdateUI reads its properties immediately;
                // setting each check box there also raises its CheckedChanged handler, which
                // writes the same value back.
                _settings = value;
                UpdateUI();
            }
        }

        public PowerPointCommonSettingsControl()
        {
            InitializeComponent();
            // The lists are filled before any Settings assignment so that UpdateUI can select an
            // index in them; on an empty list, setting SelectedIndex to 0 or more would throw.
            LoadDocumentPropertiesOptions();
            LoadMasterViewExtractionOptions();
        }

        /// <summary>
        /// The order of these four items fixes the indexes GetMultiSelectionPropertyIndex returns:
        /// All 0, FileName 1, Title 2, None 3.
        /// </summary>
        private void LoadDocumentPropertiesOptions()
        {
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.All));
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.FileName));
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.Title));
            cbExtractDocProperties.Items.Add(new DocumentProperties(ExtractDocumentPropertiesOptions.None));
        }

        /// <summary>
        /// The items are the resource strings themselves: index 0 is none, 1 is all but
        /// placeholders and 2 is all, matching MapExtractionTypeIndexFromSettings and compared by
        /// text in the selection handler.
        /// </summary>
        private void LoadMasterViewExtractionOptions()
        {
            cb_MasterViewExtractionType.Items.Add(StringResources.MasterViewExtractionTypeNone);
            cb_MasterViewExtractionType.Items.Add(StringResources.MasterViewExtractionTypeAllExceptPlaceholders);
            cb_MasterViewExtractionType.Items.Add(StringResources.MasterViewExtractionTypeAll);
        }
        public void UpdateUI()
        {
            cb_ProcessHeadersAndFooters.Checked = _settings.ProcessHeadersAndFooters;
            cb_ProcessNotes.Checked = _settings.ProcessNotes;
            cb_HiddenContent.Checked = _settings.ProcessHiddenContent;
            cb_ProcessSpecialCharacterAsTag.Checked = _settings.ProcessSpecialCharacterAsTag;
            cb_SkipCharacterSpacingAndKerning.Checked = _settings.SkipCharacterSpacingAndKerning;
            cb_ExtractOptionalHyphens.Checked = _settings.ExtractOptionalHyphens;
            cb_AlternativeText.Checked = _settings.ExtractAlternativeText;
            cb_Hyperlinks.Checked = _settings.ExtractHyperlinks;
            cb_Comments.Checked = _settings.ExtractComments;
            cb_EmbeddedExcel.Checked = _settings.ExtractEmbeddedExcel;
            // Setting SelectedIndex raises cbExtractDocProperties_SelectedIndexChanged, which
            // writes the selected item's options back into the settings.
            cbExtractDocProperties.SelectedIndex = GetMultiSelectionPropertyIndex(_settings.ExtractDocumentProperties);
            cb_RetainStudioComments.Checked = _settings.WriteStudioCommentsToTarget;
            // Two booleans collapse into one of three list positions; see
            // MapExtractionTypeIndexFromSettings.
            cb_MasterViewExtractionType.SelectedIndex = MapExtractionTypeIndexFromSettings(_settings.ExtractMasterViews, _settings.ExtractPlaceholdersFromMasterViews);
        }

        private void cb_ProcessSpecialCharacterAsTag_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessSpecialCharacterAsTag = cb_ProcessSpecialCharacterAsTag.Checked;
        }

        private void cb_SkipCharacterSpacingAndKerning_CheckedChanged(object sender, EventArgs e)
        {
            _settings.SkipCharacterSpacingAndKerning = cb_SkipCharacterSpacingAndKerning.Checked;
        }

        private void cb_HiddenContent_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessHiddenContent = cb_HiddenContent.Checked;
        }

        /// <summary>
        /// Wired to cb_ExtractOptionalHyphens in InitializeComponent despite its name.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractOptionalHyphens = cb_ExtractOptionalHyphens.Checked;
        }

        private void cb_AlternativeText_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractAlternativeText = cb_AlternativeText.Checked;
        }

        private void cb_ProcessHeadersAndFooters_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessHeadersAndFooters = cb_ProcessHeadersAndFooters.Checked;
        }

        private void cb_Hyperlinks_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHyperlinks = cb_Hyperlinks.Checked;
        }

        private void cb_ProcessNotes_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessNotes = cb_ProcessNotes.Checked;
        }

        private void cb_EmbeddedExcel_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractEmbeddedExcel = cb_EmbeddedExcel.Checked;
        }

        private void cbExtractDocProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because the list contains only the DocumentProperties items added in
            // LoadDocumentPropertiesOptions.
            _settings.ExtractDocumentProperties = ((DocumentProperties)cbExtractDocProperties.SelectedItem).SelectedPropertyOptions;
        }

        private void cb_Comments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractComments = cb_Comments.Checked;
        }

        private void cb_RetainStudioComments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WriteStudioCommentsToTarget = cb_RetainStudioComments.Checked;
        }

        private void cb_MasterViewExtractionOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are strings, so the selection is matched against the same resource strings
            // that filled the list.
            var selectedValue = (string)cb_MasterViewExtractionType.SelectedItem;
            if (selectedValue == StringResources.MasterViewExtractionTypeNone)
            {
                _settings.ExtractMasterViews = false;
                _settings.ExtractPlaceholdersFromMasterViews = false;
            }
            else if (selectedValue == StringResources.MasterViewExtractionTypeAllExceptPlaceholders)
            {
                _settings.ExtractMasterViews = true;
                _settings.ExtractPlaceholdersFromMasterViews = false;
            }
            else
            {
                // Reached for the all entry, and for any text that matches neither earlier string.
                _settings.ExtractMasterViews = true;
                _settings.ExtractPlaceholdersFromMasterViews = true;
            }
        }

        private static int GetMultiSelectionPropertyIndex(ExtractDocumentPropertiesOptions value)
        {
            switch (value)
            {
                case ExtractDocumentPropertiesOptions.All:
                    return 0;
                case ExtractDocumentPropertiesOptions.FileName:
                    return 1;
                case ExtractDocumentPropertiesOptions.Title:
                    return 2;
                case ExtractDocumentPropertiesOptions.None:
                    return 3;
                default:
                    // Any value other than the four listed makes UpdateUI stop with this
                    // exception.
                    throw new ArgumentException("Invalid case");
            }
        }

        /// <summary>
        /// Placeholders count only when master views are extracted: (false, true) gives 0, (true,
        /// false) gives 1 and (true, true) gives 2; choosing index 0 in the list then writes both
        /// flags false.
        /// </summary>
        private static int MapExtractionTypeIndexFromSettings(bool extractMasterViews, bool extractPlaceholdersFromMasterViews)
        {
            if (extractMasterViews == false)
            {
                return 0;
            }

            return extractPlaceholdersFromMasterViews ? 2 : 1;
     
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one two-column table inside a group box, with check boxes spanning both columns
        /// and each combo box in column 1 beside its label. Handlers are attached here, but no
        /// Checked or SelectedIndex values are set, so no handler fires before Settings exists.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerPointCommonSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cb_MasterViewExtractionType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_RetainStudioComments = new System.Windows.Forms.CheckBox();
            this.cb_Comments = new System.Windows.Forms.CheckBox();
            this.cb_EmbeddedExcel = new System.Windows.Forms.CheckBox();
            this.cb_ProcessNotes = new System.Windows.Forms.CheckBox();
            this.cb_ProcessHeadersAndFooters = new System.Windows.Forms.CheckBox();
            this.lblOptionalContent = new System.Windows.Forms.Label();
            this.cb_HiddenContent = new System.Windows.Forms.CheckBox();
            this.cb_AlternativeText = new System.Windows.Forms.CheckBox();
            this.cb_Hyperlinks = new System.Windows.Forms.CheckBox();
            this.lblOtherSettings = new System.Windows.Forms.Label();
            this.cb_ProcessSpecialCharacterAsTag = new System.Windows.Forms.CheckBox();
            this.cb_SkipCharacterSpacingAndKerning = new System.Windows.Forms.CheckBox();
            this.cb_ExtractOptionalHyphens = new System.Windows.Forms.CheckBox();
            this.cbExtractDocProperties = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.tableLayoutPanel1.Controls.Add(this.cb_MasterViewExtractionType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cb_RetainStudioComments, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.cb_Comments, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cb_EmbeddedExcel, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cb_ProcessNotes, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cb_ProcessHeadersAndFooters, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblOptionalContent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_HiddenContent, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cb_AlternativeText, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cb_Hyperlinks, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblOtherSettings, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cb_ProcessSpecialCharacterAsTag, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.cb_SkipCharacterSpacingAndKerning, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractOptionalHyphens, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.cbExtractDocProperties, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_MasterViewExtractionType
            // 
            this.cb_MasterViewExtractionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_MasterViewExtractionType.FormattingEnabled = true;
            resources.ApplyResources(this.cb_MasterViewExtractionType, "cb_MasterViewExtractionType");
            this.cb_MasterViewExtractionType.Name = "cb_MasterViewExtractionType";
            this.cb_MasterViewExtractionType.SelectedIndexChanged += new System.EventHandler(this.cb_MasterViewExtractionOption_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cb_RetainStudioComments
            // 
            resources.ApplyResources(this.cb_RetainStudioComments, "cb_RetainStudioComments");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_RetainStudioComments, 2);
            this.cb_RetainStudioComments.Name = "cb_RetainStudioComments";
            this.cb_RetainStudioComments.UseVisualStyleBackColor = true;
            this.cb_RetainStudioComments.CheckedChanged += new System.EventHandler(this.cb_RetainStudioComments_CheckedChanged);
            // 
            // cb_Comments
            // 
            resources.ApplyResources(this.cb_Comments, "cb_Comments");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_Comments, 2);
            this.cb_Comments.Name = "cb_Comments";
            this.cb_Comments.UseVisualStyleBackColor = true;
            this.cb_Comments.CheckedChanged += new System.EventHandler(this.cb_Comments_CheckedChanged);
            // 
            // cb_EmbeddedExcel
            // 
            resources.ApplyResources(this.cb_EmbeddedExcel, "cb_EmbeddedExcel");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_EmbeddedExcel, 2);
            this.cb_EmbeddedExcel.Name = "cb_EmbeddedExcel";
            this.cb_EmbeddedExcel.UseVisualStyleBackColor = true;
            this.cb_EmbeddedExcel.CheckedChanged += new System.EventHandler(this.cb_EmbeddedExcel_CheckedChanged);
            // 
            // cb_ProcessNotes
            // 
            resources.ApplyResources(this.cb_ProcessNotes, "cb_ProcessNotes");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ProcessNotes, 2);
            this.cb_ProcessNotes.Name = "cb_ProcessNotes";
            this.cb_ProcessNotes.UseVisualStyleBackColor = true;
            this.cb_ProcessNotes.CheckedChanged += new System.EventHandler(this.cb_ProcessNotes_CheckedChanged);
            // 
            // cb_ProcessHeadersAndFooters
            // 
            resources.ApplyResources(this.cb_ProcessHeadersAndFooters, "cb_ProcessHeadersAndFooters");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ProcessHeadersAndFooters, 2);
            this.cb_ProcessHeadersAndFooters.Name = "cb_ProcessHeadersAndFooters";
            this.cb_ProcessHeadersAndFooters.UseVisualStyleBackColor = true;
            this.cb_ProcessHeadersAndFooters.CheckedChanged += new System.EventHandler(this.cb_ProcessHeadersAndFooters_CheckedChanged);
            // 
            // lblOptionalContent
            // 
            resources.ApplyResources(this.lblOptionalContent, "lblOptionalContent");
            this.tableLayoutPanel1.SetColumnSpan(this.lblOptionalContent, 2);
            this.lblOptionalContent.Name = "lblOptionalContent";
            // 
            // cb_HiddenContent
            // 
            resources.ApplyResources(this.cb_HiddenContent, "cb_HiddenContent");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HiddenContent, 2);
            this.cb_HiddenContent.Name = "cb_HiddenContent";
            this.cb_HiddenContent.UseVisualStyleBackColor = true;
            this.cb_HiddenContent.CheckedChanged += new System.EventHandler(this.cb_HiddenContent_CheckedChanged);
            // 
            // cb_AlternativeText
            // 
            resources.ApplyResources(this.cb_AlternativeText, "cb_AlternativeText");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_AlternativeText, 2);
            this.cb_AlternativeText.Name = "cb_AlternativeText";
            this.cb_AlternativeText.UseVisualStyleBackColor = true;
            this.cb_AlternativeText.CheckedChanged += new System.EventHandler(this.cb_AlternativeText_CheckedChanged);
            // 
            // cb_Hyperlinks
            // 
            resources.ApplyResources(this.cb_Hyperlinks, "cb_Hyperlinks");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_Hyperlinks, 2);
            this.cb_Hyperlinks.Name = "cb_Hyperlinks";
            this.cb_Hyperlinks.UseVisualStyleBackColor = true;
            this.cb_Hyperlinks.CheckedChanged += new System.EventHandler(this.cb_Hyperlinks_CheckedChanged);
            // 
            // lblOtherSettings
            // 
            resources.ApplyResources(this.lblOtherSettings, "lblOtherSettings");
            this.tableLayoutPanel1.SetColumnSpan(this.lblOtherSettings, 2);
            this.lblOtherSettings.Name = "lblOtherSettings";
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
            // cb_ExtractOptionalHyphens
            // 
            resources.ApplyResources(this.cb_ExtractOptionalHyphens, "cb_ExtractOptionalHyphens");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractOptionalHyphens, 2);
            this.cb_ExtractOptionalHyphens.Name = "cb_ExtractOptionalHyphens";
            this.cb_ExtractOptionalHyphens.UseVisualStyleBackColor = true;
            this.cb_ExtractOptionalHyphens.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cbExtractDocProperties
            // 
            this.cbExtractDocProperties.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtractDocProperties.FormattingEnabled = true;
            resources.ApplyResources(this.cbExtractDocProperties, "cbExtractDocProperties");
            this.cbExtractDocProperties.Name = "cbExtractDocProperties";
            this.cbExtractDocProperties.SelectedIndexChanged += new System.EventHandler(this.cbExtractDocProperties_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // PowerPointCommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PowerPointCommonSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox cb_ProcessSpecialCharacterAsTag;
        private Label lblOptionalContent;
        private CheckBox cb_SkipCharacterSpacingAndKerning;
        private Label lblOtherSettings;
        private CheckBox cb_HiddenContent;
        private CheckBox cb_ExtractOptionalHyphens;
        private CheckBox cb_AlternativeText;
        private CheckBox cb_ProcessHeadersAndFooters;
        private CheckBox cb_Hyperlinks;
        private CheckBox cb_ProcessNotes;
        private Label label1;
        private ComboBox cbExtractDocProperties;
        private CheckBox cb_EmbeddedExcel;
        private CheckBox cb_Comments;
        private CheckBox cb_RetainStudioComments;
        private ComboBox cb_MasterViewExtractionType;
        private Label label2;
    }
}
