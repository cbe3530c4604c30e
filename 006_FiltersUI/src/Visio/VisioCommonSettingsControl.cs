/*
 * Binds a Visio common-settings object to a group of check boxes in both directions. Assigning
 * Settings stores the object and calls UpdateUI, which copies each flag into its box. Each box's
 * CheckedChanged handler, wired in InitializeComponent, writes its state straight back into that
 * same object, so the control edits the caller's instance as the user clicks. Settings must be
 * assigned before UpdateUI runs or any box is toggled, because both read _settings without a null
 * check.
 */
using Garletor.FileTypeSupport.Filters.Visio.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Filters.UI.Visio
{
    public class VisioCommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
    {
        /// <summary>
        /// This is the instance the owning page hands in. Every handler below assigns into it
        /// directly.
        /// </summary>
        private CommonSettings _settings;
        
		public CommonSettings Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				// Refreshing on every assignment keeps the boxes in step with whichever object was
				// last set.
				UpdateUI();
			}
		}

        public VisioCommonSettingsControl()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// Public so that the owning page can re-sync the boxes after it resets or reloads the same
        /// settings object without reassigning it.
        /// </summary>
        public void UpdateUI()
        {
            // Setting Checked can raise that box's CheckedChanged, which writes the same value
            // back. The round trip leaves the settings unchanged.
            cb_Hyperlinks.Checked = _settings.ExtractHyperlinks;
            cb_AlternativeText.Checked = _settings.ExtractAlternativeText;
            cb_MasterContent.Checked = _settings.ExtractMasterContent;
            cb_HeadersAndFooters.Checked = _settings.ExtractHeadersAndFooters;
            cb_HiddenContent.Checked = _settings.ProcessHiddenContent;
            cb_ExtractComments.Checked = _settings.ExtractComments;
            cb_RetainStudioComments.Checked = _settings.WriteStudioCommentsToTarget;
            cb_ExtractDocumentProps.Checked = _settings.ExtractDocumentProperties;
            cb_LockedShapeContent.Checked = _settings.ProcessLockedShapeContent;
        }
        
        private void cb_Hyperlinks_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHyperlinks = cb_Hyperlinks.Checked;
        }

        private void cb_AlternativeText_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractAlternativeText = cb_AlternativeText.Checked;
        }

        private void cb_MasterContent_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractMasterContent = cb_MasterContent.Checked;
        }

        private void cb_HeadersAndFooters_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractHeadersAndFooters = cb_HeadersAndFooters.Checked;
        }

        /// <summary>
        /// Wired to cb_HiddenContent, not a box named after this handler, and it feeds
        /// ProcessHiddenContent.
        /// </summary>
        private void cb_HiddenPages_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessHiddenContent = cb_HiddenContent.Checked;
        }

        private void cb_ExtractComments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractComments = cb_ExtractComments.Checked;
        }

        private void cb_RetainStudioComments_CheckedChanged(object sender, EventArgs e)
        {
            _settings.WriteStudioCommentsToTarget = cb_RetainStudioComments.Checked;
        }

        private void cb_ExtractDocumentProps_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ExtractDocumentProperties = cb_ExtractDocumentProps.Checked;
        }

        /// <summary>
        /// Wired to cb_LockedShapeContent and feeds ProcessLockedShapeContent.
        /// </summary>
        private void cb_LockedShapes_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessLockedShapeContent = cb_LockedShapeContent.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call. The finalizer
            // path, where disposing is false, skips them.
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisioCommonSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblOptionalContent = new System.Windows.Forms.Label();
            this.cb_HeadersAndFooters = new System.Windows.Forms.CheckBox();
            this.cb_HiddenContent = new System.Windows.Forms.CheckBox();
            this.cb_LockedShapeContent = new System.Windows.Forms.CheckBox();
            this.cb_AlternativeText = new System.Windows.Forms.CheckBox();
            this.cb_Hyperlinks = new System.Windows.Forms.CheckBox();
            this.cb_ExtractComments = new System.Windows.Forms.CheckBox();
            this.cb_ExtractDocumentProps = new System.Windows.Forms.CheckBox();
            this.lbl_OtherSettings = new System.Windows.Forms.Label();
            this.cb_RetainStudioComments = new System.Windows.Forms.CheckBox();
            this.cb_MasterContent = new System.Windows.Forms.CheckBox();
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
            this.tableLayoutPanel1.Controls.Add(this.lblOptionalContent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cb_HeadersAndFooters, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cb_HiddenContent, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cb_LockedShapeContent, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cb_AlternativeText, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cb_Hyperlinks, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractComments, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cb_ExtractDocumentProps, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lbl_OtherSettings, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cb_RetainStudioComments, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.cb_MasterContent, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblOptionalContent
            // 
            resources.ApplyResources(this.lblOptionalContent, "lblOptionalContent");
            this.tableLayoutPanel1.SetColumnSpan(this.lblOptionalContent, 2);
            this.lblOptionalContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOptionalContent.Name = "lblOptionalContent";
            // 
            // cb_HeadersAndFooters
            // 
            resources.ApplyResources(this.cb_HeadersAndFooters, "cb_HeadersAndFooters");
            this.cb_HeadersAndFooters.Name = "cb_HeadersAndFooters";
            this.cb_HeadersAndFooters.UseVisualStyleBackColor = true;
            this.cb_HeadersAndFooters.CheckedChanged += new System.EventHandler(this.cb_HeadersAndFooters_CheckedChanged);
            // 
            // cb_HiddenContent
            // 
            resources.ApplyResources(this.cb_HiddenContent, "cb_HiddenContent");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HiddenContent, 2);
            this.cb_HiddenContent.Name = "cb_HiddenContent";
            this.cb_HiddenContent.UseVisualStyleBackColor = true;
            this.cb_HiddenContent.CheckedChanged += new System.EventHandler(this.cb_HiddenPages_CheckedChanged);
            // 
            // cb_LockedShapeContent
            // 
            resources.ApplyResources(this.cb_LockedShapeContent, "cb_LockedShapeContent");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_LockedShapeContent, 2);
            this.cb_LockedShapeContent.Name = "cb_LockedShapeContent";
            this.cb_LockedShapeContent.UseVisualStyleBackColor = true;
            this.cb_LockedShapeContent.CheckedChanged += new System.EventHandler(this.cb_LockedShapes_CheckedChanged);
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
            // cb_ExtractComments
            // 
            resources.ApplyResources(this.cb_ExtractComments, "cb_ExtractComments");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractComments, 2);
            this.cb_ExtractComments.Name = "cb_ExtractComments";
            this.cb_ExtractComments.UseVisualStyleBackColor = true;
            this.cb_ExtractComments.CheckedChanged += new System.EventHandler(this.cb_ExtractComments_CheckedChanged);
            // 
            // cb_ExtractDocumentProps
            // 
            resources.ApplyResources(this.cb_ExtractDocumentProps, "cb_ExtractDocumentProps");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_ExtractDocumentProps, 2);
            this.cb_ExtractDocumentProps.Name = "cb_ExtractDocumentProps";
            this.cb_ExtractDocumentProps.UseVisualStyleBackColor = true;
            this.cb_ExtractDocumentProps.CheckedChanged += new System.EventHandler(this.cb_ExtractDocumentProps_CheckedChanged);
            // 
            // lbl_OtherSettings
            // 
            resources.ApplyResources(this.lbl_OtherSettings, "lbl_OtherSettings");
            this.tableLayoutPanel1.SetColumnSpan(this.lbl_OtherSettings, 2);
            this.lbl_OtherSettings.Name = "lbl_OtherSettings";
            // 
            // cb_RetainStudioComments
            // 
            resources.ApplyResources(this.cb_RetainStudioComments, "cb_RetainStudioComments");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_RetainStudioComments, 2);
            this.cb_RetainStudioComments.Name = "cb_RetainStudioComments";
            this.cb_RetainStudioComments.UseVisualStyleBackColor = true;
            this.cb_RetainStudioComments.CheckedChanged += new System.EventHandler(this.cb_RetainStudioComments_CheckedChanged);
            // 
            // cb_MasterContent
            // 
            resources.ApplyResources(this.cb_MasterContent, "cb_MasterContent");
            this.cb_MasterContent.Name = "cb_MasterContent";
            this.cb_MasterContent.UseVisualStyleBackColor = true;
            this.cb_MasterContent.CheckedChanged += new System.EventHandler(this.cb_MasterContent_CheckedChanged);
            // 
            // VisioCommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "VisioCommonSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        
        #endregion

        private IContainer components;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblOptionalContent;
        private CheckBox cb_Hyperlinks;
        private CheckBox cb_AlternativeText;
        private CheckBox cb_HeadersAndFooters;
        /// <summary>
        /// Created last in InitializeComponent but placed in layout row 1, directly under the
        /// optional-content label.
        /// </summary>
        private CheckBox cb_MasterContent;
        private CheckBox cb_HiddenContent;
        private CheckBox cb_ExtractComments;
        private Label lbl_OtherSettings;
        private CheckBox cb_RetainStudioComments;
        private CheckBox cb_ExtractDocumentProps;
        private CheckBox cb_LockedShapeContent;
    }
}
