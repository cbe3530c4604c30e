namespace Filters.UI.Java
{
	partial class CommonSettingsControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.LineContConvPanel = new System.Windows.Forms.Panel();
			this.conversionOptionsPanel = new System.Windows.Forms.Panel();
			this.rb_ConvertToSoftLineBreak = new System.Windows.Forms.RadioButton();
			this.rb_ConvertToTag = new System.Windows.Forms.RadioButton();
			this.cb_PreserveLineCont = new System.Windows.Forms.CheckBox();
			this.cb_Escaped = new System.Windows.Forms.CheckBox();
			this.cb_Unicode = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radioButtonRemoveIfPresent = new System.Windows.Forms.RadioButton();
			this.radioButtonAddIfMissing = new System.Windows.Forms.RadioButton();
			this.radioButtonPreserve = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.LineContConvPanel.SuspendLayout();
			this.conversionOptionsPanel.SuspendLayout();
			this.groupBox3.SuspendLayout();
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
			this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.LineContConvPanel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cb_Escaped, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.cb_Unicode, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// LineContConvPanel
			// 
			resources.ApplyResources(this.LineContConvPanel, "LineContConvPanel");
			this.LineContConvPanel.Controls.Add(this.conversionOptionsPanel);
			this.LineContConvPanel.Controls.Add(this.cb_PreserveLineCont);
			this.LineContConvPanel.Name = "LineContConvPanel";
			// 
			// conversionOptionsPanel
			// 
			resources.ApplyResources(this.conversionOptionsPanel, "conversionOptionsPanel");
			this.conversionOptionsPanel.Controls.Add(this.rb_ConvertToSoftLineBreak);
			this.conversionOptionsPanel.Controls.Add(this.rb_ConvertToTag);
			this.conversionOptionsPanel.Name = "conversionOptionsPanel";
			// 
			// rb_ConvertToSoftLineBreak
			// 
			resources.ApplyResources(this.rb_ConvertToSoftLineBreak, "rb_ConvertToSoftLineBreak");
			this.rb_ConvertToSoftLineBreak.Name = "rb_ConvertToSoftLineBreak";
			this.rb_ConvertToSoftLineBreak.TabStop = true;
			this.toolTip1.SetToolTip(this.rb_ConvertToSoftLineBreak, resources.GetString("rb_ConvertToSoftLineBreak.ToolTip"));
			this.rb_ConvertToSoftLineBreak.UseVisualStyleBackColor = true;
			this.rb_ConvertToSoftLineBreak.CheckedChanged += new System.EventHandler(this.rb_ConvertToSoftLineBreak_CheckedChanged);
			// 
			// rb_ConvertToTag
			// 
			resources.ApplyResources(this.rb_ConvertToTag, "rb_ConvertToTag");
			this.rb_ConvertToTag.Name = "rb_ConvertToTag";
			this.rb_ConvertToTag.TabStop = true;
			this.toolTip1.SetToolTip(this.rb_ConvertToTag, resources.GetString("rb_ConvertToTag.ToolTip"));
			this.rb_ConvertToTag.UseVisualStyleBackColor = true;
			this.rb_ConvertToTag.CheckedChanged += new System.EventHandler(this.rb_ConvertToTag_CheckedChanged);
			// 
			// cb_PreserveLineCont
			// 
			resources.ApplyResources(this.cb_PreserveLineCont, "cb_PreserveLineCont");
			this.cb_PreserveLineCont.Name = "cb_PreserveLineCont";
			this.toolTip1.SetToolTip(this.cb_PreserveLineCont, resources.GetString("cb_PreserveLineCont.ToolTip"));
			this.cb_PreserveLineCont.UseVisualStyleBackColor = true;
			this.cb_PreserveLineCont.CheckedChanged += new System.EventHandler(this.cb_PreserveLineCont_CheckedChanged);
			// 
			// cb_Escaped
			// 
			resources.ApplyResources(this.cb_Escaped, "cb_Escaped");
			this.cb_Escaped.Name = "cb_Escaped";
			this.toolTip1.SetToolTip(this.cb_Escaped, resources.GetString("cb_Escaped.ToolTip"));
			this.cb_Escaped.UseVisualStyleBackColor = true;
			this.cb_Escaped.CheckedChanged += new System.EventHandler(this.cb_Escaped_CheckedChanged);
			// 
			// cb_Unicode
			// 
			resources.ApplyResources(this.cb_Unicode, "cb_Unicode");
			this.cb_Unicode.Name = "cb_Unicode";
			this.toolTip1.SetToolTip(this.cb_Unicode, resources.GetString("cb_Unicode.ToolTip"));
			this.cb_Unicode.UseVisualStyleBackColor = true;
			this.cb_Unicode.CheckedChanged += new System.EventHandler(this.cb_Unicode_CheckedChanged);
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
			// radioButtonRemoveIfPresent
			// 
			resources.ApplyResources(this.radioButtonRemoveIfPresent, "radioButtonRemoveIfPresent");
			this.radioButtonRemoveIfPresent.Name = "radioButtonRemoveIfPresent";
			this.radioButtonRemoveIfPresent.TabStop = true;
			this.radioButtonRemoveIfPresent.Tag = "RemoveIfPresent";
			this.radioButtonRemoveIfPresent.UseVisualStyleBackColor = true;
			this.radioButtonRemoveIfPresent.CheckedChanged += new System.EventHandler(this.radioButtonRemoveIfPresent_CheckedChanged);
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
			// CommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "CommonSettingsControl";
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.LineContConvPanel.ResumeLayout(false);
			this.LineContConvPanel.PerformLayout();
			this.conversionOptionsPanel.ResumeLayout(false);
			this.conversionOptionsPanel.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.CheckBox cb_Escaped;
		private System.Windows.Forms.CheckBox cb_Unicode;
		private System.Windows.Forms.CheckBox cb_PreserveLineCont;
		private System.Windows.Forms.Panel LineContConvPanel;
		private System.Windows.Forms.Panel conversionOptionsPanel;
		private System.Windows.Forms.RadioButton rb_ConvertToSoftLineBreak;
		private System.Windows.Forms.RadioButton rb_ConvertToTag;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioButtonRemoveIfPresent;
		private System.Windows.Forms.RadioButton radioButtonAddIfMissing;
		private System.Windows.Forms.RadioButton radioButtonPreserve;
	}
}
