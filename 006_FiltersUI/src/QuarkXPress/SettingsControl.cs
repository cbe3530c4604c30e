/*
 * Shows five QuarkXPress filter flags as checkboxes and keeps them in step with a Settings object
 * in both directions. Assigning Settings stores the object and runs UpdateControl, which copies
 * every flag onto its checkbox. Each checkbox's CheckedChanged handler, wired in
 * InitializeComponent, then writes its own flag back at once, so the getter returns the object
 * with no extra sync call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.QuarkXPress;


namespace Filters.UI.QuarkXPress
{
	/// <summary>
	/// Control for the general QuarkXPress filter settings.
	/// </summary>
	public class SettingsControl : System.Windows.Forms.UserControl, IFileTypeSettingsAware<Settings>
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region private Fields

		/// <summary>
		/// UpdateControl and every change handler use this without a null check, so Settings must
		/// be assigned before the checkboxes are used.
		/// </summary>
		private Settings _settings;
		#endregion

		public SettingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region IFileTypeSettingsAware Members

		public Settings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				_settings = value;
				UpdateControl();
			}
		}

		#endregion

		#region public Methods



		/// <summary>
		/// SettingsPage calls this after a reset or refresh. A checkbox whose state changes here
		/// raises CheckedChanged, which writes the value just read back, so the object is not
		/// altered.
		/// </summary>
		public void UpdateControl()
		{
			chkRemoveSoftReturns.Checked = _settings.RemoveSoftReturns;
			chkRemoveOptionalHyphens.Checked = _settings.RemoveOptionalHyphens;
			chkConvertCharacterEntityTags.Checked = _settings.ConvertCharacterEntityTags;
			chkRemoveKerningTracking.Checked = _settings.RemoveKerningAndTracking;
			chkConvertHardReturnToInlineTag.Checked = _settings.ConvertHardReturnToInlineTag;
		}

		#endregion

		#region Event Handling
		/// <summary>
		/// Writes the checkbox's current state into the matching flag; the four handlers below
		/// follow the same pattern for their own flags.
		/// </summary>
		private void chkRemoveSoftReturns_CheckedChanged(object sender, System.EventArgs e)
		{
			_settings.RemoveSoftReturns = chkRemoveSoftReturns.Checked;
		}

		private void chkRemoveOptionalHyphens_CheckedChanged(object sender, System.EventArgs e)
		{
			_settings.RemoveOptionalHyphens = chkRemoveOptionalHyphens.Checked;
		}

		private void chkConvertCharacterEntityTags_CheckedChanged(object sender, System.EventArgs e)
		{
			_settings.ConvertCharacterEntityTags = chkConvertCharacterEntityTags.Checked;
		}

		private void chkRemoveKerningTracking_CheckedChanged(object sender, EventArgs e)
		{
			_settings.RemoveKerningAndTracking = chkRemoveKerningTracking.Checked;
		}

		private void chkConvertHardReturnToInlineTag_CheckedChanged(object sender, System.EventArgs e)
		{
			_settings.ConvertHardReturnToInlineTag = chkConvertHardReturnToInlineTag.Checked;
		}

		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkConvertHardReturnToInlineTag = new System.Windows.Forms.CheckBox();
			this.chkRemoveKerningTracking = new System.Windows.Forms.CheckBox();
			this.chkConvertCharacterEntityTags = new System.Windows.Forms.CheckBox();
			this.chkRemoveOptionalHyphens = new System.Windows.Forms.CheckBox();
			this.chkRemoveSoftReturns = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkConvertHardReturnToInlineTag);
			this.groupBox1.Controls.Add(this.chkRemoveKerningTracking);
			this.groupBox1.Controls.Add(this.chkConvertCharacterEntityTags);
			this.groupBox1.Controls.Add(this.chkRemoveOptionalHyphens);
			this.groupBox1.Controls.Add(this.chkRemoveSoftReturns);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// chkConvertHardReturnToInlineTag
			// 
			resources.ApplyResources(this.chkConvertHardReturnToInlineTag, "chkConvertHardReturnToInlineTag");
			this.chkConvertHardReturnToInlineTag.Name = "chkConvertHardReturnToInlineTag";
			this.chkConvertHardReturnToInlineTag.UseVisualStyleBackColor = true;
			this.chkConvertHardReturnToInlineTag.CheckedChanged += new System.EventHandler(this.chkConvertHardReturnToInlineTag_CheckedChanged);
			// 
			// chkRemoveKerningTracking
			// 
			resources.ApplyResources(this.chkRemoveKerningTracking, "chkRemoveKerningTracking");
			this.chkRemoveKerningTracking.Name = "chkRemoveKerningTracking";
			this.chkRemoveKerningTracking.UseVisualStyleBackColor = true;
			this.chkRemoveKerningTracking.CheckedChanged += new System.EventHandler(this.chkRemoveKerningTracking_CheckedChanged);
			// 
			// chkConvertCharacterEntityTags
			// 
			resources.ApplyResources(this.chkConvertCharacterEntityTags, "chkConvertCharacterEntityTags");
			this.chkConvertCharacterEntityTags.Name = "chkConvertCharacterEntityTags";
			this.chkConvertCharacterEntityTags.UseVisualStyleBackColor = true;
			this.chkConvertCharacterEntityTags.CheckedChanged += new System.EventHandler(this.chkConvertCharacterEntityTags_CheckedChanged);
			// 
			// chkRemoveOptionalHyphens
			// 
			resources.ApplyResources(this.chkRemoveOptionalHyphens, "chkRemoveOptionalHyphens");
			this.chkRemoveOptionalHyphens.Name = "chkRemoveOptionalHyphens";
			this.chkRemoveOptionalHyphens.UseVisualStyleBackColor = true;
			this.chkRemoveOptionalHyphens.CheckedChanged += new System.EventHandler(this.chkRemoveOptionalHyphens_CheckedChanged);
			// 
			// chkRemoveSoftReturns
			// 
			resources.ApplyResources(this.chkRemoveSoftReturns, "chkRemoveSoftReturns");
			this.chkRemoveSoftReturns.Name = "chkRemoveSoftReturns";
			this.chkRemoveSoftReturns.UseVisualStyleBackColor = true;
			this.chkRemoveSoftReturns.CheckedChanged += new System.EventHandler(this.chkRemoveSoftReturns_CheckedChanged);
			// 
			// SettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "SettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// These fields are declared after InitializeComponent, which creates and lays out all six.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkRemoveOptionalHyphens;
		private System.Windows.Forms.CheckBox chkRemoveSoftReturns;
		private System.Windows.Forms.CheckBox chkRemoveKerningTracking;
		private System.Windows.Forms.CheckBox chkConvertCharacterEntityTags;
		private System.Windows.Forms.CheckBox chkConvertHardReturnToInlineTag;
	}
}
