/*
 * Shows a ConverterSettings object as a choice of three layout radio buttons plus an alternative
 * processing check box, and writes the choices back when UpdateSettings is called. Assigning
 * Settings loads the controls through UpdateControl. Checking alternative processing disables the
 * Continuous option and moves a Continuous selection to Flow.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.PDF;
namespace Filters.UI.PDF
{
	public class SettingsControl : UserControl,IFileTypeSettingsAware<ConverterSettings>
	{
		private ConverterSettings _settings;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox alternativeProcessingGroupBox;
        private System.Windows.Forms.GroupBox layoutGroupBox;
        private System.Windows.Forms.RadioButton R_Layout_Exact;
        private System.Windows.Forms.RadioButton r_Layout_Cont;
        private System.Windows.Forms.RadioButton r_Layout_Flow;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox alternativeProcessingCheckBox;
        public SettingsControl()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Runs on user clicks and also when UpdateControl assigns the check box, so Continuous is
		/// enabled or disabled in both cases.
		/// </summary>
		private void alternativeProcessingCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (alternativeProcessingCheckBox.Checked && r_Layout_Cont.Checked)
			{
				r_Layout_Flow.Checked = true;
			}
			r_Layout_Cont.Enabled = !alternativeProcessingCheckBox.Checked;
		}
		internal void UpdateControl()
		{
			alternativeProcessingCheckBox.Checked = _settings.UseAlternativeProcessing;
			r_Layout_Cont.Enabled = !alternativeProcessingCheckBox.Checked;
			// Any LayoutReconstruction value other than "Continuous" or "Exact", including null,
			// selects the Flow button.
			switch (_settings.LayoutReconstruction)
			{
				case "Continuous":
					r_Layout_Cont.Checked = true;
					break;
				case "Exact":
					R_Layout_Exact.Checked = true;
					break;
				default:
					r_Layout_Flow.Checked = true;
					break;
			}
		}
		/// <summary>
		/// The three radio buttons share one group box, so at most one of these branches applies;
		/// if none is checked, LayoutReconstruction keeps its previous value.
		/// </summary>
		internal void UpdateSettings()
		{
			if (r_Layout_Cont.Checked)
			{
				_settings.LayoutReconstruction = "Continuous";
			}
			if (R_Layout_Exact.Checked)
			{
				_settings.LayoutReconstruction = "Exact";
			}
			if (r_Layout_Flow.Checked)
			{
				_settings.LayoutReconstruction = "Flowing";
			}
			_settings.UseAlternativeProcessing = alternativeProcessingCheckBox.Checked;
		}
		public ConverterSettings Settings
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
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.R_Layout_Exact = new System.Windows.Forms.RadioButton();
			this.r_Layout_Cont = new System.Windows.Forms.RadioButton();
			this.r_Layout_Flow = new System.Windows.Forms.RadioButton();
			this.alternativeProcessingGroupBox = new System.Windows.Forms.GroupBox();
			this.alternativeProcessingCheckBox = new System.Windows.Forms.CheckBox();
			this.layoutGroupBox = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.alternativeProcessingGroupBox.SuspendLayout();
			this.layoutGroupBox.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.R_Layout_Exact, "R_Layout_Exact");
			this.R_Layout_Exact.Name = "R_Layout_Exact";
			this.R_Layout_Exact.TabStop = true;
			this.toolTip1.SetToolTip(this.R_Layout_Exact, resources.GetString("R_Layout_Exact.ToolTip"));
			this.R_Layout_Exact.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.r_Layout_Cont, "r_Layout_Cont");
			this.r_Layout_Cont.Name = "r_Layout_Cont";
			this.r_Layout_Cont.TabStop = true;
			this.toolTip1.SetToolTip(this.r_Layout_Cont, resources.GetString("r_Layout_Cont.ToolTip"));
			this.r_Layout_Cont.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.r_Layout_Flow, "r_Layout_Flow");
			this.r_Layout_Flow.Checked = true;
			this.r_Layout_Flow.Name = "r_Layout_Flow";
			this.r_Layout_Flow.TabStop = true;
			this.toolTip1.SetToolTip(this.r_Layout_Flow, resources.GetString("r_Layout_Flow.ToolTip"));
			this.r_Layout_Flow.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.alternativeProcessingGroupBox, "alternativeProcessingGroupBox");
			this.alternativeProcessingGroupBox.Controls.Add(this.alternativeProcessingCheckBox);
			this.alternativeProcessingGroupBox.Name = "alternativeProcessingGroupBox";
			this.alternativeProcessingGroupBox.TabStop = false;
            resources.ApplyResources(this.alternativeProcessingCheckBox, "alternativeProcessingCheckBox");
			this.alternativeProcessingCheckBox.Name = "alternativeProcessingCheckBox";
			this.alternativeProcessingCheckBox.UseVisualStyleBackColor = true;
			this.alternativeProcessingCheckBox.CheckedChanged += new EventHandler(this.alternativeProcessingCheckBox_CheckedChanged);
			resources.ApplyResources(this.layoutGroupBox, "layoutGroupBox");
			this.layoutGroupBox.Controls.Add(this.R_Layout_Exact);
			this.layoutGroupBox.Controls.Add(this.r_Layout_Cont);
			this.layoutGroupBox.Controls.Add(this.r_Layout_Flow);
			this.layoutGroupBox.Name = "layoutGroupBox";
			this.layoutGroupBox.TabStop = false;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.alternativeProcessingGroupBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.layoutGroupBox, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "SettingsControl";
			this.alternativeProcessingGroupBox.ResumeLayout(false);
			this.alternativeProcessingGroupBox.PerformLayout();
			this.layoutGroupBox.ResumeLayout(false);
			this.layoutGroupBox.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
