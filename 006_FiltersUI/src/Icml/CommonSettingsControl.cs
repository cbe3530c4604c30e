/*
 * Shows the ICML general settings as a form and keeps a CommonSettings object in step with it both
 * ways. The constructor fills the two drop-down lists, and assigning Settings copies every value
 * into the controls through UpdateUI. Each control's change handler then writes its new value
 * straight back into the same settings object. The two extension classes at the end supply the
 * display text for each drop-down entry. Settings must be assigned before the user can change
 * anything, since every handler writes into it directly.
 */
using Filters.UI.Common;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Filters.UI.Icml
{
    /// <summary>
    /// This is a user control that contains all items on the page of the general settings.
    /// </summary>
    public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        #region IFileTypeSettings Members

        /// <summary>
        /// Shared by UpdateUI and all the change handlers; the handlers set properties on the
        /// object the caller assigned.
        /// </summary>
        private CommonSettings _settings;

        /// <summary>
        ///  The CommonSettings type property as the the setting of the CommonSettingsControl.
        /// </summary>
        public CommonSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        #endregion IFileTypeSettings Members

        private IContainer components;
        private GroupBox groupbox1;
        private ComboBox cbl_HyperlinkExtractionType;
        private Label label1;
        private CheckBox cb_CrossReference;
        private Label label2;
        private CheckBox cb_HiddenContional;
        private CheckBox cb_DiscretionaryHyphen;
        private CheckBox cb_DiscretionaryLineBreak;
        private ComboBox cbl_FileInfo;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckBox cb_Skiptrackingkerning;
        private CheckBox cb_ChangesTracking;
        private CheckBox cb_CompatibilityCheck;

        public CommonSettingsControl()
        {
            InitializeComponent();
            // Items are loaded here, before Settings can be assigned, because UpdateUI selects
            // them by index and would fail on an empty list.
            LoadComboboxItems(this.cbl_HyperlinkExtractionType.Name);
            LoadComboboxItems(this.cbl_FileInfo.Name);
        }

        /// <summary>
        /// Update the setting UI for the common setting page.
        /// </summary>
        public void UpdateUI()
        {
            // Each assignment raises the control's changed event when the value differs, so the
            // handlers below write the same value back into _settings; the round trip leaves the
            // settings as they were.
            cb_CompatibilityCheck.Checked = _settings.ProcessWithoutCompatibilityCheck;
            cb_CrossReference.Checked = _settings.ExtractCrossReferenceFormat;
            cb_HiddenContional.Checked = _settings.ExtractHiddenConditionalText;
            cb_DiscretionaryHyphen.Checked = _settings.ExtractDiscretionaryHyphens;
            cb_DiscretionaryLineBreak.Checked = _settings.ExtractDiscretionaryLineBreaks;
            cb_ChangesTracking.Checked = _settings.ProcessFilesWithChangesTrackingEnabled;
            cb_Skiptrackingkerning.Checked = _settings.SkipTrackingAndKerning;
            // The enum value is used directly as a list position, which holds while the items
            // stand in the order of their integer values from zero; for example, a mode whose
            // value is 2 selects the third entry added by LoadComboboxItems.
            cbl_FileInfo.SelectedIndex = (int)_settings.FileInformationExtractMode;
            cbl_HyperlinkExtractionType.SelectedIndex = (int)_settings.HyperlinkExtractMode;
        }

        /// <summary>
        /// Chooses which list to fill by comparing the control's Name, set in InitializeComponent,
        /// to a literal; any other name adds nothing.
        /// </summary>
        private void LoadComboboxItems(string type)
        {
            if ("cbl_HyperlinkExtractionType" == type)
            {
                // The three hyperlink modes are added in a fixed order, which UpdateUI relies on
                // when it selects by integer value.
                cbl_HyperlinkExtractionType.Items.Add(
                    new ComboboxItem<HyperlinkExtractionType>(
                    HyperlinkExtractionType.NoExtract,
                    HyperlinkExtractionTypeExtensions.Description(HyperlinkExtractionType.NoExtract)));
                cbl_HyperlinkExtractionType.Items.Add(
                   new ComboboxItem<HyperlinkExtractionType>(
                   HyperlinkExtractionType.SuppressConditionalTags,
                   HyperlinkExtractionTypeExtensions.Description(HyperlinkExtractionType.SuppressConditionalTags)));
                cbl_HyperlinkExtractionType.Items.Add(
                   new ComboboxItem<HyperlinkExtractionType>(
                   HyperlinkExtractionType.ExtractAll,
                   HyperlinkExtractionTypeExtensions.Description(HyperlinkExtractionType.ExtractAll)));
            }
            else if ("cbl_FileInfo" == type)
            {
                // Enum.GetValues returns the values sorted by their underlying numbers, so every
                // defined mode gets an entry in numeric order.
                var values = Enum.GetValues(typeof(ContentInfoExtractMode));
                foreach (ContentInfoExtractMode value in values)
                {
                    cbl_FileInfo.Items.Add(
                     new ComboboxItem<ContentInfoExtractMode>(
                     value,
                     ContentInfoExtractModeExtensions.Description(value)));
                }
            }
        }

        /// <summary>
        /// Each handler copies its control's new state into the matching setting at once; there is
        /// no separate save step.
        /// </summary>
        private void cb_CompatibilityCheck_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessWithoutCompatibilityCheck = this.cb_CompatibilityCheck.Checked;
        }

        private void cb_CrossReference_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractCrossReferenceFormat = this.cb_CrossReference.Checked;
        }

        private void cb_HiddenContional_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHiddenConditionalText = this.cb_HiddenContional.Checked;
        }

        private void cb_DiscretionaryHyphen_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractDiscretionaryHyphens = this.cb_DiscretionaryHyphen.Checked;
        }

        private void cb_DiscretionaryLineBreak_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractDiscretionaryLineBreaks = this.cb_DiscretionaryLineBreak.Checked;
        }

        private void cb_Skiptrackingkerning_CheckedChanged(object sender, EventArgs e)
        {
            _settings.SkipTrackingAndKerning = this.cb_Skiptrackingkerning.Checked;
        }

        private void cbl_HyperlinkExtractionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item carries the enum value itself, so the setting is read from the
            // item rather than from SelectedIndex.
            _settings.HyperlinkExtractMode =
                    ((ComboboxItem<HyperlinkExtractionType>)this.cbl_HyperlinkExtractionType.SelectedItem).Value;
        }

        private void cbl_FileInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings.FileInformationExtractMode =
                ((ComboboxItem<ContentInfoExtractMode>)this.cbl_FileInfo.SelectedItem).Value;
        }

        private void cb_ChangesTracking_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessFilesWithChangesTrackingEnabled = this.cb_ChangesTracking.Checked;
        }

        /// <summary>
        /// Disposes the designer's component container along with the base control.
        /// </summary>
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
        /// Builds a two-column table inside the group box: the seven check boxes fill rows 0 to 6
        /// across both columns, and rows 7 and 8 hold each drop-down beside its label, with texts
        /// and sizes from the resource file. Handlers are attached after each control's initial
        /// state is set, so cb_CrossReference starting checked does not reach _settings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CommonSettingsControl));
            this.groupbox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.cb_CompatibilityCheck = new CheckBox();
            this.cb_Skiptrackingkerning = new CheckBox();
            this.cb_DiscretionaryLineBreak = new CheckBox();
            this.cb_DiscretionaryHyphen = new CheckBox();
            this.cb_HiddenContional = new CheckBox();
            this.cb_CrossReference = new CheckBox();
            this.cbl_FileInfo = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.cbl_HyperlinkExtractionType = new ComboBox();
            this.cb_ChangesTracking = new CheckBox();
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
            this.tableLayoutPanel1.Controls.Add(this.cb_CompatibilityCheck, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_Skiptrackingkerning, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cb_DiscretionaryLineBreak, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cb_DiscretionaryHyphen, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cb_HiddenContional, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cb_CrossReference, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbl_FileInfo, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbl_HyperlinkExtractionType, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cb_ChangesTracking, 0, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cb_CompatibilityCheck
            // 
            resources.ApplyResources(this.cb_CompatibilityCheck, "cb_CompatibilityCheck");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_CompatibilityCheck, 2);
            this.cb_CompatibilityCheck.Name = "cb_CompatibilityCheck";
            this.cb_CompatibilityCheck.UseVisualStyleBackColor = true;
            this.cb_CompatibilityCheck.CheckedChanged += new EventHandler(this.cb_CompatibilityCheck_CheckedChanged);
            // 
            // cb_Skiptrackingkerning
            // 
            resources.ApplyResources(this.cb_Skiptrackingkerning, "cb_Skiptrackingkerning");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_Skiptrackingkerning, 2);
            this.cb_Skiptrackingkerning.Name = "cb_Skiptrackingkerning";
            this.cb_Skiptrackingkerning.UseVisualStyleBackColor = true;
            this.cb_Skiptrackingkerning.CheckedChanged += new EventHandler(this.cb_Skiptrackingkerning_CheckedChanged);
            // 
            // cb_DiscretionaryLineBreak
            // 
            resources.ApplyResources(this.cb_DiscretionaryLineBreak, "cb_DiscretionaryLineBreak");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_DiscretionaryLineBreak, 2);
            this.cb_DiscretionaryLineBreak.Name = "cb_DiscretionaryLineBreak";
            this.cb_DiscretionaryLineBreak.UseVisualStyleBackColor = true;
            this.cb_DiscretionaryLineBreak.CheckedChanged += new EventHandler(this.cb_DiscretionaryLineBreak_CheckedChanged);
            // 
            // cb_DiscretionaryHyphen
            // 
            resources.ApplyResources(this.cb_DiscretionaryHyphen, "cb_DiscretionaryHyphen");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_DiscretionaryHyphen, 2);
            this.cb_DiscretionaryHyphen.Name = "cb_DiscretionaryHyphen";
            this.cb_DiscretionaryHyphen.UseVisualStyleBackColor = true;
            this.cb_DiscretionaryHyphen.CheckedChanged += new EventHandler(this.cb_DiscretionaryHyphen_CheckedChanged);
            // 
            // cb_HiddenContional
            // 
            resources.ApplyResources(this.cb_HiddenContional, "cb_HiddenContional");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HiddenContional, 2);
            this.cb_HiddenContional.Name = "cb_HiddenContional";
            this.cb_HiddenContional.UseVisualStyleBackColor = true;
            this.cb_HiddenContional.CheckedChanged += new EventHandler(this.cb_HiddenContional_CheckedChanged);
            // 
            // cb_CrossReference
            // 
            resources.ApplyResources(this.cb_CrossReference, "cb_CrossReference");
            this.cb_CrossReference.Checked = true;
            this.cb_CrossReference.CheckState = CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.cb_CrossReference, 2);
            this.cb_CrossReference.Name = "cb_CrossReference";
            this.cb_CrossReference.UseVisualStyleBackColor = true;
            this.cb_CrossReference.CheckedChanged += new EventHandler(this.cb_CrossReference_CheckedChanged);
            // 
            // cbl_FileInfo
            // 
            resources.ApplyResources(this.cbl_FileInfo, "cbl_FileInfo");
            this.cbl_FileInfo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbl_FileInfo.FormattingEnabled = true;
            this.cbl_FileInfo.Name = "cbl_FileInfo";
            this.cbl_FileInfo.SelectedIndexChanged += new EventHandler(this.cbl_FileInfo_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbl_HyperlinkExtractionType
            // 
            resources.ApplyResources(this.cbl_HyperlinkExtractionType, "cbl_HyperlinkExtractionType");
            this.cbl_HyperlinkExtractionType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbl_HyperlinkExtractionType.FormattingEnabled = true;
            this.cbl_HyperlinkExtractionType.Name = "cbl_HyperlinkExtractionType";
            this.cbl_HyperlinkExtractionType.SelectedIndexChanged += new EventHandler(this.cbl_HyperlinkExtractionType_SelectedIndexChanged);
            // 
            // cb_ChangesTracking
            // 
            resources.ApplyResources(this.cb_ChangesTracking, "cb_ChangesTracking");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ChangesTracking, 2);
            this.cb_ChangesTracking.Name = "cb_ChangesTracking";
            this.cb_ChangesTracking.UseVisualStyleBackColor = true;
            this.cb_ChangesTracking.CheckedChanged += new EventHandler(this.cb_ChangesTracking_CheckedChanged);
            // 
            // GeneralSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupbox1);
            this.Name = "GeneralSettings";
            this.groupbox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Maps each file-information mode to the localized text shown in cbl_FileInfo; a value outside
    /// the three listed modes yields null.
    /// </summary>
    static class ContentInfoExtractModeExtensions
    {
        /// <summary>
        /// Return the content information extraction Mode description.
        /// </summary>
        public static string Description(this ContentInfoExtractMode mode)
        {
            switch (mode)
            {
                case ContentInfoExtractMode.NoExtract:
                    return (StringResources.DoNotExtractFileInformation);
                case ContentInfoExtractMode.ExtractDescriptionOnly:
                    return StringResources.ExtractFileDescriptionOnly;
                case ContentInfoExtractMode.ExtractAll:
                    return StringResources.ExtractAllIinformation;
                default:
                    return (null);
            }
        }
    }

    /// <summary>
    /// Maps each hyperlink mode to the localized text shown in cbl_HyperlinkExtractionType, with
    /// null for any unlisted value.
    /// </summary>
    static class HyperlinkExtractionTypeExtensions
    {
        /// <summary>
        /// Return the hyperlink extraction type description.
        /// </summary>
        public static string Description(this HyperlinkExtractionType value)
        {
            switch (value)
            {
                case HyperlinkExtractionType.NoExtract:
                    return (StringResources.DoNotExtractHyperlinks);
                case HyperlinkExtractionType.SuppressConditionalTags:
                    return StringResources.ExtractCommonTypeHyperlinks;
                case HyperlinkExtractionType.ExtractAll:
                    return StringResources.ExtractAllHyperlinks;
                default:
                    return (null);
            }
        }
    }
}
