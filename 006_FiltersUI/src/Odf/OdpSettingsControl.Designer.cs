namespace Filters.UI.Odf
{
    partial class OdpSettingsControl
    {
        #region Component Designer generated code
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OdpSettingsControl));
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxExtractObjectNames = new System.Windows.Forms.CheckBox();
            this.checkBoxExtractHyperlinkLocations = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxExtractEmbeddedDrawings = new System.Windows.Forms.CheckBox();
            this.radioButtonAllProperties = new System.Windows.Forms.RadioButton();
            this.radioButtonStandardProperties = new System.Windows.Forms.RadioButton();
            this.checkBoxIncludeDocumentProperties = new System.Windows.Forms.CheckBox();
            this.checkBoxProcessSpecialFormatting = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBoxExtractObjectNames
            // 
            resources.ApplyResources(this.checkBoxExtractObjectNames, "checkBoxExtractObjectNames");
            this.checkBoxExtractObjectNames.Name = "checkBoxExtractObjectNames";
            this.checkBoxExtractObjectNames.UseVisualStyleBackColor = true;
            this.checkBoxExtractObjectNames.CheckedChanged += new System.EventHandler(this.checkBoxExtractObjectNames_CheckedChanged);
            // 
            // checkBoxExtractHyperlinkLocations
            // 
            resources.ApplyResources(this.checkBoxExtractHyperlinkLocations, "checkBoxExtractHyperlinkLocations");
            this.checkBoxExtractHyperlinkLocations.Name = "checkBoxExtractHyperlinkLocations";
            this.checkBoxExtractHyperlinkLocations.UseVisualStyleBackColor = true;
            this.checkBoxExtractHyperlinkLocations.CheckedChanged += new System.EventHandler(this.checkBoxExtractHyperlinkLocations_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxExtractEmbeddedDrawings);
            this.groupBox1.Controls.Add(this.radioButtonAllProperties);
            this.groupBox1.Controls.Add(this.radioButtonStandardProperties);
            this.groupBox1.Controls.Add(this.checkBoxIncludeDocumentProperties);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.checkBoxExtractObjectNames);
            this.groupBox1.Controls.Add(this.checkBoxExtractHyperlinkLocations);
            this.groupBox1.Controls.Add(this.checkBoxProcessSpecialFormatting);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxExtractEmbeddedDrawings
            // 
            resources.ApplyResources(this.checkBoxExtractEmbeddedDrawings, "checkBoxExtractEmbeddedDrawings");
            this.checkBoxExtractEmbeddedDrawings.Name = "checkBoxExtractEmbeddedDrawings";
            this.checkBoxExtractEmbeddedDrawings.UseVisualStyleBackColor = true;
            this.checkBoxExtractEmbeddedDrawings.CheckedChanged += new System.EventHandler(this.checkBoxExtractEmbeddedDrawings_CheckedChanged);
            // 
            // radioButtonAllProperties
            // 
            resources.ApplyResources(this.radioButtonAllProperties, "radioButtonAllProperties");
            this.radioButtonAllProperties.Name = "radioButtonAllProperties";
            this.radioButtonAllProperties.TabStop = true;
            this.radioButtonAllProperties.UseVisualStyleBackColor = true;
            this.radioButtonAllProperties.CheckedChanged += new System.EventHandler(this.radioButtonAllProperties_CheckedChanged);
            // 
            // radioButtonStandardProperties
            // 
            resources.ApplyResources(this.radioButtonStandardProperties, "radioButtonStandardProperties");
            this.radioButtonStandardProperties.Name = "radioButtonStandardProperties";
            this.radioButtonStandardProperties.TabStop = true;
            this.radioButtonStandardProperties.UseVisualStyleBackColor = true;
            this.radioButtonStandardProperties.CheckedChanged += new System.EventHandler(this.radioButtonStandardProperties_CheckedChanged);
            // 
            // checkBoxIncludeDocumentProperties
            // 
            resources.ApplyResources(this.checkBoxIncludeDocumentProperties, "checkBoxIncludeDocumentProperties");
            this.checkBoxIncludeDocumentProperties.Name = "checkBoxIncludeDocumentProperties";
            this.checkBoxIncludeDocumentProperties.UseVisualStyleBackColor = true;
            this.checkBoxIncludeDocumentProperties.CheckedChanged += new System.EventHandler(this.checkBoxIncludeDocumentProperties_CheckedChanged);
            // 
            // checkBoxProcessSpecialFormatting
            // 
            resources.ApplyResources(this.checkBoxProcessSpecialFormatting, "checkBoxProcessSpecialFormatting");
            this.checkBoxProcessSpecialFormatting.Name = "checkBoxProcessSpecialFormatting";
            this.checkBoxProcessSpecialFormatting.UseVisualStyleBackColor = true;
            this.checkBoxProcessSpecialFormatting.CheckedChanged += new System.EventHandler(this.checkBoxExtractHiddenParagraphs_CheckedChanged);
            // 
            // OdpSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "OdpSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxExtractObjectNames;
        private System.Windows.Forms.CheckBox checkBoxExtractHyperlinkLocations;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonAllProperties;
        private System.Windows.Forms.RadioButton radioButtonStandardProperties;
        private System.Windows.Forms.CheckBox checkBoxIncludeDocumentProperties;
        private System.Windows.Forms.CheckBox checkBoxProcessSpecialFormatting;
        private System.Windows.Forms.CheckBox checkBoxExtractEmbeddedDrawings;
    }
}
