/*
 * Binds a CommonSettings object to three radio buttons for line break handling and a checkbox for
 * pairing notification. Assigning Settings pushes the values into the controls through
 * UpdateControl. After that, each control's change handler writes straight back into the same
 * settings object, so there is no separate save step.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class EmbeddedContentCommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
	{
		private CommonSettings _settings;
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private Label label1;
		private RadioButton aLBRemove;
		private RadioButton aLBKeep;
		private RadioButton aLBReplace;
		private GroupBox groupBox2;
		private CheckBox aWarning;

		/// <summary>
		/// InitializeComponent checks the Keep button and the warning box before attaching their
		/// handlers, so no handler touches the still null settings during construction.
		/// </summary>
		public EmbeddedContentCommonSettingsControl()
		{
			InitializeComponent();
		}

		public void UpdateControl()
		{
			switch (_settings.LineBreakHandling)
			{
				case LineBreakHandlingType.Keep:
					aLBKeep.Checked = true;
					break;
				case LineBreakHandlingType.Remove:
					aLBRemove.Checked = true;
					break;
				case LineBreakHandlingType.Replace:
					aLBReplace.Checked = true;
					break;
				// Any value outside the three known options is shown as Keep.
				default:
					aLBKeep.Checked = true;
					break;
			}
            aWarning.Checked = _settings.PairingNotify;
		}

		private void aLBRemove_CheckedChanged(object sender, EventArgs e)
		{
			// Switching radio buttons fires CheckedChanged on both the button being cleared and
			// the one being set; this test lets only the newly set button write its value.
			if(aLBRemove.Checked)
				_settings.LineBreakHandling = LineBreakHandlingType.Remove;
		}

		private void aLBReplace_CheckedChanged(object sender, EventArgs e)
		{
			if(aLBReplace.Checked)
				_settings.LineBreakHandling = LineBreakHandlingType.Replace;
		}

		private void aLBKeep_CheckedChanged(object sender, EventArgs e)
		{
			if(aLBKeep.Checked)
				_settings.LineBreakHandling = LineBreakHandlingType.Keep;
		}

		private void aWarning_CheckedChanged(object sender, EventArgs e)
		{
		    // Writes on every toggle, including the one caused by UpdateControl.
		    _settings.PairingNotify = aWarning.Checked;
		}

		#region IFileTypeSettingsAware Members

		public CommonSettings Settings
		{
			set 
			{
				_settings = value;
				UpdateControl();
			}
			get {return _settings;}
		}

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmbeddedContentCommonSettingsControl));
			this.groupBox1 = new GroupBox();
			this.aLBRemove = new RadioButton();
			this.aLBKeep = new RadioButton();
			this.aLBReplace = new RadioButton();
			this.label1 = new Label();
			this.groupBox2 = new GroupBox();
			this.aWarning = new CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.aLBRemove);
			this.groupBox1.Controls.Add(this.aLBKeep);
			this.groupBox1.Controls.Add(this.aLBReplace);
			this.groupBox1.Controls.Add(this.label1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// aLBRemove
			// 
			resources.ApplyResources(this.aLBRemove, "aLBRemove");
			this.aLBRemove.Name = "aLBRemove";
			this.aLBRemove.UseVisualStyleBackColor = true;
			this.aLBRemove.CheckedChanged += new EventHandler(this.aLBRemove_CheckedChanged);
			// 
			// aLBKeep
			// 
			resources.ApplyResources(this.aLBKeep, "aLBKeep");
			this.aLBKeep.Checked = true;
			this.aLBKeep.Name = "aLBKeep";
			this.aLBKeep.TabStop = true;
			this.aLBKeep.UseVisualStyleBackColor = true;
			this.aLBKeep.CheckedChanged += new EventHandler(this.aLBKeep_CheckedChanged);
			// 
			// aLBReplace
			// 
			resources.ApplyResources(this.aLBReplace, "aLBReplace");
			this.aLBReplace.Name = "aLBReplace";
			this.aLBReplace.UseVisualStyleBackColor = true;
			this.aLBReplace.CheckedChanged += new EventHandler(this.aLBReplace_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.aWarning);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// aWarning
			// 
			resources.ApplyResources(this.aWarning, "aWarning");
			this.aWarning.Checked = true;
			this.aWarning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.aWarning.Name = "aWarning";
			this.aWarning.UseVisualStyleBackColor = true;
			this.aWarning.CheckedChanged += new System.EventHandler(this.aWarning_CheckedChanged);
			// 
			// EmbeddedContentCommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "EmbeddedContentCommonSettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
