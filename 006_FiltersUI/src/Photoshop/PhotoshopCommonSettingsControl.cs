/*
 * Binds one checkbox to the ProcessHiddenContent flag of a Photoshop CommonSettings object.
 * Assigning Settings stores the object and calls UpdateUI to show its flag. After that, the
 * CheckedChanged handler wired in InitializeComponent writes each toggle straight into the same
 * object, so the getter can return it without a sync step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Photoshop.Settings;

namespace Filters.UI.Photoshop
{
	/// <summary>
	/// Control for the common Photoshop filter settings.
	/// </summary>
	public class PhotoshopCommonSettingsControl : System.Windows.Forms.UserControl, 
		IFileTypeSettingsAware<CommonSettings>
	{
		#region Private Fields

		/// <summary>
		/// UpdateUI and the change handler both use this without a null check, so it must be
		/// assigned through Settings before either runs.
		/// </summary>
		private CommonSettings _settings;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Label lblOptionalContent;
        private CheckBox cb_HiddenContent;

		#endregion

		#region Construction and disposal.

		public PhotoshopCommonSettingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion

		#region UI methods.

		public void UpdateUI()
		{
            // When this changes the checked state, CheckedChanged fires and writes the same value
            // back, leaving the object as it was.
            cb_HiddenContent.Checked = _settings.ProcessHiddenContent;
        }

		#endregion

        private void cb_HiddenPages_CheckedChanged(object sender, EventArgs e)
        {
            _settings.ProcessHiddenContent = cb_HiddenContent.Checked;
        }

        #region Disposal

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoshopCommonSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblOptionalContent = new System.Windows.Forms.Label();
            this.cb_HiddenContent = new System.Windows.Forms.CheckBox();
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
            this.tableLayoutPanel1.Controls.Add(this.cb_HiddenContent, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblOptionalContent
            // 
            resources.ApplyResources(this.lblOptionalContent, "lblOptionalContent");
            this.tableLayoutPanel1.SetColumnSpan(this.lblOptionalContent, 2);
            this.lblOptionalContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblOptionalContent.Name = "lblOptionalContent";
            // 
            // cb_HiddenContent
            // 
            resources.ApplyResources(this.cb_HiddenContent, "cb_HiddenContent");
            this.tableLayoutPanel1.SetColumnSpan(this.cb_HiddenContent, 2);
            this.cb_HiddenContent.Name = "cb_HiddenContent";
            this.cb_HiddenContent.UseVisualStyleBackColor = true;
            this.cb_HiddenContent.CheckedChanged += new System.EventHandler(this.cb_HiddenPages_CheckedChanged);
            // 
            // PhotoshopCommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "PhotoshopCommonSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region IFileTypeSettingsAware Members

		public CommonSettings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				_settings = value;
				UpdateUI();
			}
		}

		#endregion
	}
}
