/*
 * Binds a CommonSettings object to radio buttons and check boxes for line-break handling, UTF-8
 * BOM writing, UTF-8 encoding and pairing notification. Assigning Settings pushes every value into
 * the controls through UpdateControl. After that, each change handler writes the user's choice
 * straight back into the same settings object, with no separate apply step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	/// <summary>
	/// Control for the common file type settings UI.
	/// </summary>
	public class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
	{
		/// <summary>
		/// The designer stores strings in these Tags, and the BOM handlers cast Tag to
		/// WriteUtf8BomType, so these assignments must follow InitializeComponent or that cast
		/// would throw.
		/// </summary>
		public CommonSettingsControl()
		{
			// required by windows forms designer
			InitializeComponent();

			// Set the Tags on the WriteUtf8Bom radio buttons.
			radioButtonPreserve.Tag = WriteUtf8BomType.Preserve;
			radioButtonAddIfMissing.Tag = WriteUtf8BomType.AddIfMissing;
			radioButtonRemoveIfPresent.Tag = WriteUtf8BomType.RemoveIfPresent;
		}

		/// <summary>
		/// Called to update the control's state to reflect the bound settings.
		/// </summary>
		public void UpdateControl()
		{
			// determine which line-break handling method to use
			switch (_settings.LineBreakHandling)
			{
				// Checking a button that was not already checked fires its handler, which writes
				// the same value back into _settings; only the newly checked button writes,
				// because each handler ignores the button being cleared.
				case LineBreakHandlingType.Keep:
					aLBKeep.Checked = true;
					break;
				case LineBreakHandlingType.Remove:
					aLBRemove.Checked = true;
					break;
				case LineBreakHandlingType.Replace:
					aLBReplace.Checked = true;
					break;
				// An unknown value shows Keep, and if aLBKeep was not already checked, its handler
				// then stores Keep into the settings as well.
				default:
					aLBKeep.Checked = true;
					break;
			}

			//Determine which WriteUtf8Bom option to use
			switch (_settings.WriteUtf8Bom)
			{
				case WriteUtf8BomType.Preserve:
					radioButtonPreserve.Checked = true;
					break;
				case WriteUtf8BomType.AddIfMissing:
					radioButtonAddIfMissing.Checked = true;
					break;
				case WriteUtf8BomType.RemoveIfPresent:
					radioButtonRemoveIfPresent.Checked = true;
					break;
				default:
					//The default setting is to Preserve
					radioButtonPreserve.Checked = true;
					break;
			}

			//Update the UseUtf8Encoding check box
			useUtf8EncodingCheckBox.Checked = _settings.UseUtf8Encoding;

			// pairing notification
			aWarning.Checked = _settings.PairingNotify;
		}

		private void aLBRemove_CheckedChanged(object sender, EventArgs e)
		{
			if (aLBRemove.Checked)
			{
				_settings.LineBreakHandling = LineBreakHandlingType.Remove;
			}
		}

		private void aLBReplace_CheckedChanged(object sender, EventArgs e)
		{
			if (aLBReplace.Checked)
			{
				_settings.LineBreakHandling = LineBreakHandlingType.Replace;
			}
		}

		private void aLBKeep_CheckedChanged(object sender, EventArgs e)
		{
			if (aLBKeep.Checked)
			{
				_settings.LineBreakHandling = LineBreakHandlingType.Keep;
			}
		}

		/// <summary>
		/// Runs on both checking and clearing, and writes this button's Tag only when it is checked.
		/// </summary>
		private void radioButtonPreserve_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonPreserve.Checked)
			{
				_settings.WriteUtf8Bom = (WriteUtf8BomType)radioButtonPreserve.Tag;
			}
		}

		private void radioButtonAddIfMissing_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonAddIfMissing.Checked)
			{
				_settings.WriteUtf8Bom = (WriteUtf8BomType)radioButtonAddIfMissing.Tag;
			}
		}

		private void radioButtonRemoveIfPresent_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonRemoveIfPresent.Checked)
			{
				_settings.WriteUtf8Bom = (WriteUtf8BomType)radioButtonRemoveIfPresent.Tag;
			}
		}

		/// <summary>
		/// Unlike the radio handlers, the two check box handlers write on both checking and
		/// clearing.
		/// </summary>
		private void aWarning_CheckedChanged(object sender, EventArgs e)
		{
			_settings.PairingNotify = aWarning.Checked;
		}

		private void UseUtf8EncodingCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			_settings.UseUtf8Encoding = useUtf8EncodingCheckBox.Checked;
		}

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
				// UpdateControl reads _settings, so the field has to be assigned first.
				UpdateControl();
			}
		}

		#endregion

		/// <summary>
		/// This field is null until Settings is assigned, and the change handlers write into it
		/// without a null check.
		/// </summary>
		private CommonSettings _settings;
		private IContainer components;
		private GroupBox groupBox1;
		private Label label1;
		private GroupBox groupBox2;
		private RadioButton aLBKeep;
		private RadioButton aLBReplace;
		private RadioButton aLBRemove;
		private CheckBox aWarning;
		private RadioButton radioButtonRemoveIfPresent;
		private GroupBox groupBox3;
		private RadioButton radioButtonAddIfMissing;
		private RadioButton radioButtonPreserve;
		private GroupBox groupBox4;
		private CheckBox useUtf8EncodingCheckBox;

		protected override void Dispose(
			bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each designer Checked default is set before its CheckedChanged handler is attached, so
		/// building the controls writes nothing to the still-null _settings.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.aLBRemove = new System.Windows.Forms.RadioButton();
			this.aLBKeep = new System.Windows.Forms.RadioButton();
			this.aLBReplace = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.aWarning = new System.Windows.Forms.CheckBox();
			this.radioButtonRemoveIfPresent = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radioButtonAddIfMissing = new System.Windows.Forms.RadioButton();
			this.radioButtonPreserve = new System.Windows.Forms.RadioButton();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.useUtf8EncodingCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.aLBRemove);
			this.groupBox1.Controls.Add(this.aLBKeep);
			this.groupBox1.Controls.Add(this.aLBReplace);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// aLBRemove
			// 
			resources.ApplyResources(this.aLBRemove, "aLBRemove");
			this.aLBRemove.Name = "aLBRemove";
			this.aLBRemove.UseVisualStyleBackColor = true;
			this.aLBRemove.CheckedChanged += new System.EventHandler(this.aLBRemove_CheckedChanged);
			// 
			// aLBKeep
			// 
			resources.ApplyResources(this.aLBKeep, "aLBKeep");
			this.aLBKeep.Checked = true;
			this.aLBKeep.Name = "aLBKeep";
			this.aLBKeep.TabStop = true;
			this.aLBKeep.UseVisualStyleBackColor = true;
			this.aLBKeep.CheckedChanged += new System.EventHandler(this.aLBKeep_CheckedChanged);
			// 
			// aLBReplace
			// 
			resources.ApplyResources(this.aLBReplace, "aLBReplace");
			this.aLBReplace.Name = "aLBReplace";
			this.aLBReplace.UseVisualStyleBackColor = true;
			this.aLBReplace.CheckedChanged += new System.EventHandler(this.aLBReplace_CheckedChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.aWarning);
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
			// radioButtonRemoveIfPresent
			// 
			resources.ApplyResources(this.radioButtonRemoveIfPresent, "radioButtonRemoveIfPresent");
			this.radioButtonRemoveIfPresent.Name = "radioButtonRemoveIfPresent";
			this.radioButtonRemoveIfPresent.TabStop = true;
			this.radioButtonRemoveIfPresent.Tag = "RemoveIfPresent";
			this.radioButtonRemoveIfPresent.UseVisualStyleBackColor = true;
			this.radioButtonRemoveIfPresent.CheckedChanged += new System.EventHandler(this.radioButtonRemoveIfPresent_CheckedChanged);
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.radioButtonRemoveIfPresent);
			this.groupBox3.Controls.Add(this.radioButtonAddIfMissing);
			this.groupBox3.Controls.Add(this.radioButtonPreserve);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// radioButtonAddIfMissing
			// 
			resources.ApplyResources(this.radioButtonAddIfMissing, "radioButtonAddIfMissing");
			this.radioButtonAddIfMissing.Name = "radioButtonAddIfMissing";
			this.radioButtonAddIfMissing.TabStop = true;
			this.radioButtonAddIfMissing.Tag = "AddIfMissing";
			this.radioButtonAddIfMissing.UseVisualStyleBackColor = true;
			this.radioButtonAddIfMissing.CheckedChanged += new System.EventHandler(this.radioButtonAddIfMissing_CheckedChanged);
			// 
			// radioButtonPreserve
			// 
			resources.ApplyResources(this.radioButtonPreserve, "radioButtonPreserve");
			this.radioButtonPreserve.Name = "radioButtonPreserve";
			this.radioButtonPreserve.TabStop = true;
			this.radioButtonPreserve.Tag = "Preserve";
			this.radioButtonPreserve.UseVisualStyleBackColor = true;
			this.radioButtonPreserve.CheckedChanged += new System.EventHandler(this.radioButtonPreserve_CheckedChanged);
			// 
			// groupBox4
			// 
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.useUtf8EncodingCheckBox);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// useUtf8EncodingCheckBox
			// 
			resources.ApplyResources(this.useUtf8EncodingCheckBox, "useUtf8EncodingCheckBox");
			this.useUtf8EncodingCheckBox.Checked = true;
			this.useUtf8EncodingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.useUtf8EncodingCheckBox.Name = "useUtf8EncodingCheckBox";
			this.useUtf8EncodingCheckBox.UseVisualStyleBackColor = true;
			this.useUtf8EncodingCheckBox.CheckedChanged += new System.EventHandler(this.UseUtf8EncodingCheckBox_CheckedChanged);
			// 
			// CommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "CommonSettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
