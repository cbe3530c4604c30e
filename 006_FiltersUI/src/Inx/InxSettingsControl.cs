/*
 * Shows a UserSettings object as check boxes and two drop-down lists, and writes each change
 * straight back to that object. The constructor builds the controls, fills each combo box with one
 * entry per enum value, and attaches tooltips. Assigning Settings stores the object and calls
 * UpdateControl, which copies every value into its control. Each change handler, wired in
 * InitializeComponent, copies one control back into the matching property. Because of this, a
 * control changed by UpdateControl writes the same value straight back. The combo boxes turn a
 * list index into an enum value by a plain cast.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Filters.UI.Common;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Inx
{
    public class InxSettingsControl : UserControl, IFileTypeSettingsAware<UserSettings>
    {
        /// <summary>
        /// Nothing here checks for null; UpdateControl and every handler dereference this field, so
        /// Settings must be assigned before the control is shown or changed.
        /// </summary>
        private UserSettings settings;
        private IContainer components;
        private GroupBox groupBox1;
        private CheckBox checkBoxChangesTracking;
        private CheckBox checkBoxProcessKerningAndTracking;
        private CheckBox checkBoxDiscretionaryLineBreaks;
        private ComboBox cbExtractFileInfo;
        private Label lblExtractFileInfo;
        private CheckBox checkBoxExtractHiddenLockedLayers;
        private ComboBox cbExtractHyperlinks;
        private Label lblExtractHyperlinks;
        private CheckBox checkBoxExtractMasterPages;
        private CheckBox checkBoxExtractXRFormats;
        private CheckBox checkBoxProcessHiddenText;
        private TableLayoutPanel tableLayoutPanel1;
        public InxSettingsControl()
        {
            InitializeComponent();

            // The items must exist before UpdateControl sets SelectedIndex, because an index
            // beyond the loaded items throws ArgumentOutOfRangeException.
            LoadComboboxItems();
            SetTooltips();
        }

        /// <summary>
        /// The getter hands back the same object that was assigned, so edits made through the
        /// controls end up in the caller's settings.
        /// </summary>
        public UserSettings Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// This method is public so the settings page can redraw the controls after it resets or
        /// reloads the underlying object. Assigning Checked its current value raises no event, so
        /// only values that actually changed go back through the handlers.
        /// </summary>
        public void UpdateControl()
        {
            checkBoxChangesTracking.Checked = Settings.ProcessFilesWithChangesTracking;
            checkBoxProcessKerningAndTracking.Checked = Settings.ProcessKerningAndTracking;
            checkBoxDiscretionaryLineBreaks.Checked = Settings.ExtractDiscretionaryLineBreaks;
            checkBoxExtractHiddenLockedLayers.Checked = Settings.ExtractHiddenAndLockedLayers;
            checkBoxExtractMasterPages.Checked = Settings.ExtractMasterPages;
            checkBoxExtractXRFormats.Checked = Settings.ExtractXRFormats;
            // The enum is cast to an index, so a mode with numeric value 2 selects the third item;
            // a value outside 0 to Count-1 throws.
            cbExtractFileInfo.SelectedIndex = (int) settings.FileInformationExtractMode;
            cbExtractHyperlinks.SelectedIndex = (int) settings.HyperlinkExtractMode;
            checkBoxProcessHiddenText.Checked = Settings.ProcessHiddenText;
        }

        private void LoadComboboxItems()
        {
            // Enum.GetValues returns the values in ascending numeric order, so item i holds the
            // i-th value. This matches the index casts only when the values run 0, 1, 2 and so on.
            foreach (FileInfoExtractMode mode in Enum.GetValues(typeof(FileInfoExtractMode)))
            {
                cbExtractFileInfo.Items.Add(new ComboboxItem<FileInfoExtractMode>(mode, mode.Description()));
            }
            foreach (HyperlinkExtractMode mode in Enum.GetValues(typeof(HyperlinkExtractMode)))
            {
                cbExtractHyperlinks.Items.Add(new ComboboxItem<HyperlinkExtractMode>(mode, mode.Description()));
            }
        }

        private void SetTooltips()
        {
            // A single ToolTip component serves every control listed below, and each tooltip text
            // comes from StringResources.
            var toolTip = CreateTooltip();

            toolTip.SetToolTip(checkBoxChangesTracking, StringResources.ProcessChangesTrackingTooltip);
            toolTip.SetToolTip(checkBoxProcessKerningAndTracking, StringResources.ProcessKerningAndTrackingTooltip);
            toolTip.SetToolTip(checkBoxDiscretionaryLineBreaks, StringResources.ExtractDiscretionaryLineBreaksTooltip);
            toolTip.SetToolTip(checkBoxExtractHiddenLockedLayers, StringResources.ExtractHiddenLockedLayersTooltip);
            toolTip.SetToolTip(checkBoxExtractMasterPages, StringResources.ExtractMasterPagesTooltip);
            toolTip.SetToolTip(checkBoxExtractXRFormats, StringResources.ExtractXRFormatsTooltip);
            toolTip.SetToolTip(lblExtractFileInfo, StringResources.ExtractFileInformationTooltip);
            toolTip.SetToolTip(cbExtractFileInfo, StringResources.ExtractFileInformationTooltip);
        }

        private static ToolTip CreateTooltip()
        {
            // The tip stays up for 5000 ms, appears after 1000 ms, and moves to a neighbouring
            // control after 500 ms. ShowAlways shows tips even when the form is not active.
            return new ToolTip
                   {
                       AutoPopDelay = 5000,
                       InitialDelay = 1000,
                       ReshowDelay = 500,
                       ShowAlways = true
                   };
        }

        /// <summary>
        /// Each handler from here on copies one control's state into one settings property and is
        /// attached to its control in InitializeComponent.
        /// </summary>
        private void CheckBoxChangesTrackingCheckedChanged(object sender, EventArgs e)
        {
            Settings.ProcessFilesWithChangesTracking = checkBoxChangesTracking.Checked;
        }

        /// <summary>
        /// Attached to checkBoxProcessKerningAndTracking, whatever its name suggests.
        /// </summary>
        private void checkBoxSpecialFormatting_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ProcessKerningAndTracking = checkBoxProcessKerningAndTracking.Checked;
        }

        private void checkBoxDiscretionaryLineBreaks_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ExtractDiscretionaryLineBreaks = checkBoxDiscretionaryLineBreaks.Checked;
        }

        private void checkBoxExtractHiddenLockedLayers_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ExtractHiddenAndLockedLayers = checkBoxExtractHiddenLockedLayers.Checked;
        }

        private void checkBoxExtractXRFormats_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ExtractXRFormats = checkBoxExtractXRFormats.Checked;
        }

        private void cbExtractFileInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reverses the cast in UpdateControl: item i is written back as the enum value whose
            // number is i.
            settings.FileInformationExtractMode = (FileInfoExtractMode) cbExtractFileInfo.SelectedIndex;
        }

        private void cbExtractHyperlinks_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same index-to-enum cast as the file-information list.
            settings.HyperlinkExtractMode = (HyperlinkExtractMode) cbExtractHyperlinks.SelectedIndex;
        }

        private void checkBoxExtractMasterPages_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ExtractMasterPages = checkBoxExtractMasterPages.Checked;
        }

        private void checkBoxProcessHiddenText_CheckedChanged(object sender, EventArgs e)
        {
            Settings.ProcessHiddenText = checkBoxProcessHiddenText.Checked;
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
        /// Places the seven check boxes in rows 0 to 6, each spanning both columns. The label and
        /// combo-box pairs go in rows 8 and 9. The method also wires every change handler, so
        /// renaming a handler means changing it here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InxSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxChangesTracking = new System.Windows.Forms.CheckBox();
            this.checkBoxProcessHiddenText = new System.Windows.Forms.CheckBox();
            this.checkBoxProcessKerningAndTracking = new System.Windows.Forms.CheckBox();
            this.checkBoxExtractMasterPages = new System.Windows.Forms.CheckBox();
            this.checkBoxDiscretionaryLineBreaks = new System.Windows.Forms.CheckBox();
            this.checkBoxExtractHiddenLockedLayers = new System.Windows.Forms.CheckBox();
            this.checkBoxExtractXRFormats = new System.Windows.Forms.CheckBox();
            this.cbExtractHyperlinks = new System.Windows.Forms.ComboBox();
            this.cbExtractFileInfo = new System.Windows.Forms.ComboBox();
            this.lblExtractHyperlinks = new System.Windows.Forms.Label();
            this.lblExtractFileInfo = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkBoxChangesTracking, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxProcessHiddenText, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxProcessKerningAndTracking, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxExtractMasterPages, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDiscretionaryLineBreaks, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxExtractHiddenLockedLayers, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxExtractXRFormats, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbExtractHyperlinks, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.cbExtractFileInfo, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblExtractHyperlinks, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblExtractFileInfo, 0, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // checkBoxChangesTracking
            // 
            resources.ApplyResources(this.checkBoxChangesTracking, "checkBoxChangesTracking");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxChangesTracking, 2);
            this.checkBoxChangesTracking.Name = "checkBoxChangesTracking";
            this.checkBoxChangesTracking.UseVisualStyleBackColor = true;
            this.checkBoxChangesTracking.CheckedChanged += new System.EventHandler(this.CheckBoxChangesTrackingCheckedChanged);
            // 
            // checkBoxProcessHiddenText
            // 
            resources.ApplyResources(this.checkBoxProcessHiddenText, "checkBoxProcessHiddenText");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxProcessHiddenText, 2);
            this.checkBoxProcessHiddenText.Name = "checkBoxProcessHiddenText";
            this.checkBoxProcessHiddenText.UseVisualStyleBackColor = true;
            this.checkBoxProcessHiddenText.CheckedChanged += new System.EventHandler(this.checkBoxProcessHiddenText_CheckedChanged);
            // 
            // checkBoxProcessKerningAndTracking
            // 
            resources.ApplyResources(this.checkBoxProcessKerningAndTracking, "checkBoxProcessKerningAndTracking");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxProcessKerningAndTracking, 2);
            this.checkBoxProcessKerningAndTracking.Name = "checkBoxProcessKerningAndTracking";
            this.checkBoxProcessKerningAndTracking.UseVisualStyleBackColor = true;
            this.checkBoxProcessKerningAndTracking.CheckedChanged += new System.EventHandler(this.checkBoxSpecialFormatting_CheckedChanged);
            // 
            // checkBoxExtractMasterPages
            // 
            resources.ApplyResources(this.checkBoxExtractMasterPages, "checkBoxExtractMasterPages");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxExtractMasterPages, 2);
            this.checkBoxExtractMasterPages.Name = "checkBoxExtractMasterPages";
            this.checkBoxExtractMasterPages.UseVisualStyleBackColor = true;
            this.checkBoxExtractMasterPages.CheckedChanged += new System.EventHandler(this.checkBoxExtractMasterPages_CheckedChanged);
            // 
            // checkBoxDiscretionaryLineBreaks
            // 
            resources.ApplyResources(this.checkBoxDiscretionaryLineBreaks, "checkBoxDiscretionaryLineBreaks");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxDiscretionaryLineBreaks, 2);
            this.checkBoxDiscretionaryLineBreaks.Name = "checkBoxDiscretionaryLineBreaks";
            this.checkBoxDiscretionaryLineBreaks.UseVisualStyleBackColor = true;
            this.checkBoxDiscretionaryLineBreaks.CheckedChanged += new System.EventHandler(this.checkBoxDiscretionaryLineBreaks_CheckedChanged);
            // 
            // checkBoxExtractHiddenLockedLayers
            // 
            resources.ApplyResources(this.checkBoxExtractHiddenLockedLayers, "checkBoxExtractHiddenLockedLayers");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxExtractHiddenLockedLayers, 2);
            this.checkBoxExtractHiddenLockedLayers.Name = "checkBoxExtractHiddenLockedLayers";
            this.checkBoxExtractHiddenLockedLayers.UseVisualStyleBackColor = true;
            this.checkBoxExtractHiddenLockedLayers.CheckedChanged += new System.EventHandler(this.checkBoxExtractHiddenLockedLayers_CheckedChanged);
            // 
            // checkBoxExtractXRFormats
            // 
            resources.ApplyResources(this.checkBoxExtractXRFormats, "checkBoxExtractXRFormats");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxExtractXRFormats, 2);
            this.checkBoxExtractXRFormats.Name = "checkBoxExtractXRFormats";
            this.checkBoxExtractXRFormats.UseVisualStyleBackColor = true;
            this.checkBoxExtractXRFormats.CheckedChanged += new System.EventHandler(this.checkBoxExtractXRFormats_CheckedChanged);
            // 
            // cbExtractHyperlinks
            // 
            resources.ApplyResources(this.cbExtractHyperlinks, "cbExtractHyperlinks");
            this.cbExtractHyperlinks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtractHyperlinks.FormattingEnabled = true;
            this.cbExtractHyperlinks.Name = "cbExtractHyperlinks";
            this.cbExtractHyperlinks.SelectedIndexChanged += new System.EventHandler(this.cbExtractHyperlinks_SelectedIndexChanged);
            // 
            // cbExtractFileInfo
            // 
            resources.ApplyResources(this.cbExtractFileInfo, "cbExtractFileInfo");
            this.cbExtractFileInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbExtractFileInfo.FormattingEnabled = true;
            this.cbExtractFileInfo.Name = "cbExtractFileInfo";
            this.cbExtractFileInfo.SelectedIndexChanged += new System.EventHandler(this.cbExtractFileInfo_SelectedIndexChanged);
            // 
            // lblExtractHyperlinks
            // 
            resources.ApplyResources(this.lblExtractHyperlinks, "lblExtractHyperlinks");
            this.lblExtractHyperlinks.Name = "lblExtractHyperlinks";
            // 
            // lblExtractFileInfo
            // 
            resources.ApplyResources(this.lblExtractFileInfo, "lblExtractFileInfo");
            this.lblExtractFileInfo.Name = "lblExtractFileInfo";
            // 
            // InxSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "InxSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
