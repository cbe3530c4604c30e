/*
 * Binds one checkbox to the SegmentUntranslatedSections flag of a CommonSettings object. The
 * Settings setter stores the object and copies the flag into the checkbox. The checkbox has no
 * change handler, so edits reach the object only through UpdateSettings, which the Settings getter
 * calls before returning.
 */
using System.ComponentModel;

using Garletor.FileTypeSupport.Filters.PO.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;


namespace Filters.UI.PO
{
	/// <summary>
	/// Control for the common PO filter settings.
	/// </summary>
	public class CommonSettingsControl : System.Windows.Forms.UserControl, IFileTypeSettingsAware<CommonSettings>
	{
		#region private Fields

		/// <summary>
		/// Held by reference and used without a null check by UpdateControl and UpdateSettings, so
		/// Settings must be assigned before either runs.
		/// </summary>
		private CommonSettings _settings;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		private System.Windows.Forms.CheckBox segmentUntranslatedSections;
		private System.Windows.Forms.GroupBox groupCommon;
		#endregion

		#region Construction
		public CommonSettingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region internal Methods

		internal void UpdateControl()
		{
			segmentUntranslatedSections.Checked = _settings.SegmentUntranslatedSections;
		}

		internal void UpdateSettings()
		{           
			_settings.SegmentUntranslatedSections = segmentUntranslatedSections.Checked;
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
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
			this.groupCommon = new System.Windows.Forms.GroupBox();
			this.segmentUntranslatedSections = new System.Windows.Forms.CheckBox();
			this.groupCommon.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupCommon
			// 
			this.groupCommon.Controls.Add(this.segmentUntranslatedSections);
			resources.ApplyResources(this.groupCommon, "groupCommon");
			this.groupCommon.Name = "groupCommon";
			this.groupCommon.TabStop = false;
			// 
			// segmentUntranslatedSections
			// 
			resources.ApplyResources(this.segmentUntranslatedSections, "segmentUntranslatedSections");
			this.segmentUntranslatedSections.Name = "segmentUntranslatedSections";
			this.segmentUntranslatedSections.UseVisualStyleBackColor = true;
			// 
			// CommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupCommon);
			this.Name = "CommonSettingsControl";
			this.groupCommon.ResumeLayout(false);
			this.groupCommon.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region IFileTypeSettingsAware Members

		public CommonSettings Settings
		{
			get 
			{ 
				// Pushes the current checkbox state into the object first, so each read of
				// Settings returns the value shown on screen.
				UpdateSettings();

				return _settings; 
			}
			set
			{
				_settings = value;
				// The checkbox shows the new object's flag as soon as it is assigned.
				UpdateControl();
			}
		}

		#endregion
	}
}
