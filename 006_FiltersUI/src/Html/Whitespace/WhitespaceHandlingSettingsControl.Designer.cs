namespace Filters.UI.Html.Whitespace
{
    partial class WhitespaceHandlingSettingsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhitespaceHandlingSettingsControl));
			this.groupBoxWhitespaceInContent = new System.Windows.Forms.GroupBox();
			this.radioButton_alwaysNormalize = new System.Windows.Forms.RadioButton();
			this.radioButton_unlessXmlSpaceOverriden = new System.Windows.Forms.RadioButton();
			this.radioButton_alwaysPreserve = new System.Windows.Forms.RadioButton();
			this.groupBoxWhitespaceInTags = new System.Windows.Forms.GroupBox();
			this.checkBox_alwaysNormalize = new System.Windows.Forms.CheckBox();
			this.groupBoxWhitespaceInContent.SuspendLayout();
			this.groupBoxWhitespaceInTags.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxWhitespaceInContent
			// 
			resources.ApplyResources(this.groupBoxWhitespaceInContent, "groupBoxWhitespaceInContent");
			this.groupBoxWhitespaceInContent.Controls.Add(this.radioButton_alwaysNormalize);
			this.groupBoxWhitespaceInContent.Controls.Add(this.radioButton_unlessXmlSpaceOverriden);
			this.groupBoxWhitespaceInContent.Controls.Add(this.radioButton_alwaysPreserve);
			this.groupBoxWhitespaceInContent.Name = "groupBoxWhitespaceInContent";
			this.groupBoxWhitespaceInContent.TabStop = false;
			// 
			// radioButton_alwaysNormalize
			// 
			resources.ApplyResources(this.radioButton_alwaysNormalize, "radioButton_alwaysNormalize");
			this.radioButton_alwaysNormalize.Name = "radioButton_alwaysNormalize";
			this.radioButton_alwaysNormalize.TabStop = true;
			this.radioButton_alwaysNormalize.UseVisualStyleBackColor = true;
			this.radioButton_alwaysNormalize.CheckedChanged += new System.EventHandler(this.radioButton_alwaysNormalize_CheckedChanged);
			// 
			// radioButton_unlessXmlSpaceOverriden
			// 
			resources.ApplyResources(this.radioButton_unlessXmlSpaceOverriden, "radioButton_unlessXmlSpaceOverriden");
			this.radioButton_unlessXmlSpaceOverriden.Name = "radioButton_unlessXmlSpaceOverriden";
			this.radioButton_unlessXmlSpaceOverriden.TabStop = true;
			this.radioButton_unlessXmlSpaceOverriden.UseVisualStyleBackColor = true;
			this.radioButton_unlessXmlSpaceOverriden.CheckedChanged += new System.EventHandler(this.radioButton_unlessXmlSpaceOverriden_CheckedChanged);
			// 
			// radioButton_alwaysPreserve
			// 
			resources.ApplyResources(this.radioButton_alwaysPreserve, "radioButton_alwaysPreserve");
			this.radioButton_alwaysPreserve.Name = "radioButton_alwaysPreserve";
			this.radioButton_alwaysPreserve.TabStop = true;
			this.radioButton_alwaysPreserve.UseVisualStyleBackColor = true;
			this.radioButton_alwaysPreserve.CheckedChanged += new System.EventHandler(this.radioButton_alwaysPreserve_CheckedChanged);
			// 
			// groupBoxWhitespaceInTags
			// 
			resources.ApplyResources(this.groupBoxWhitespaceInTags, "groupBoxWhitespaceInTags");
			this.groupBoxWhitespaceInTags.Controls.Add(this.checkBox_alwaysNormalize);
			this.groupBoxWhitespaceInTags.Name = "groupBoxWhitespaceInTags";
			this.groupBoxWhitespaceInTags.TabStop = false;
			// 
			// checkBox_alwaysNormalize
			// 
			resources.ApplyResources(this.checkBox_alwaysNormalize, "checkBox_alwaysNormalize");
			this.checkBox_alwaysNormalize.Name = "checkBox_alwaysNormalize";
			this.checkBox_alwaysNormalize.UseVisualStyleBackColor = true;
			this.checkBox_alwaysNormalize.CheckedChanged += new System.EventHandler(this.checkBox_alwaysNormalize_CheckedChanged);
			// 
			// WhitespaceHandlingSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxWhitespaceInTags);
			this.Controls.Add(this.groupBoxWhitespaceInContent);
			this.Name = "WhitespaceHandlingSettingsControl";
			this.groupBoxWhitespaceInContent.ResumeLayout(false);
			this.groupBoxWhitespaceInContent.PerformLayout();
			this.groupBoxWhitespaceInTags.ResumeLayout(false);
			this.groupBoxWhitespaceInTags.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBoxWhitespaceInContent;
		private System.Windows.Forms.RadioButton radioButton_alwaysNormalize;
		private System.Windows.Forms.RadioButton radioButton_unlessXmlSpaceOverriden;
		private System.Windows.Forms.RadioButton radioButton_alwaysPreserve;
		private System.Windows.Forms.GroupBox groupBoxWhitespaceInTags;
		private System.Windows.Forms.CheckBox checkBox_alwaysNormalize;
		#endregion
	}
}
