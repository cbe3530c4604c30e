namespace Filters.UI.Html.Writer
{
    partial class WriterOptionsControlBase
    {
        private System.ComponentModel.IContainer components = null;

       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriterOptionsControlBase));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.utf8BomRadioButtonRemoveIfPresent = new System.Windows.Forms.RadioButton();
			this.utf8BomRadioButtonAddIfMissing = new System.Windows.Forms.RadioButton();
			this.utf8BomRadioButtonDontAdd = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.xmlLanguageDoNotChangeRadioButton = new System.Windows.Forms.RadioButton();
			this.xmlLanguageChangeAllToTargetRadioButton = new System.Windows.Forms.RadioButton();
			this.xmlLanguageChangeSourceToTargetRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radioButtonDoNotChange = new System.Windows.Forms.RadioButton();
			this.radioButtonChangeCharsetOnlyIfMetaIsPresent = new System.Windows.Forms.RadioButton();
			this.radioButtonChangeCharsetAddMetaIfNotPresent = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.utf8BomRadioButtonRemoveIfPresent);
			this.groupBox1.Controls.Add(this.utf8BomRadioButtonAddIfMissing);
			this.groupBox1.Controls.Add(this.utf8BomRadioButtonDontAdd);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// utf8BomRadioButtonRemoveIfPresent
			// 
			resources.ApplyResources(this.utf8BomRadioButtonRemoveIfPresent, "utf8BomRadioButtonRemoveIfPresent");
			this.utf8BomRadioButtonRemoveIfPresent.Name = "utf8BomRadioButtonRemoveIfPresent";
			this.utf8BomRadioButtonRemoveIfPresent.TabStop = true;
			this.utf8BomRadioButtonRemoveIfPresent.Tag = "RemoveIfPresent";
			this.utf8BomRadioButtonRemoveIfPresent.UseVisualStyleBackColor = true;
			// 
			// utf8BomRadioButtonAddIfMissing
			// 
			resources.ApplyResources(this.utf8BomRadioButtonAddIfMissing, "utf8BomRadioButtonAddIfMissing");
			this.utf8BomRadioButtonAddIfMissing.Name = "utf8BomRadioButtonAddIfMissing";
			this.utf8BomRadioButtonAddIfMissing.TabStop = true;
			this.utf8BomRadioButtonAddIfMissing.Tag = "AddIfMissing";
			this.utf8BomRadioButtonAddIfMissing.UseVisualStyleBackColor = true;
			// 
			// utf8BomRadioButtonDontAdd
			// 
			resources.ApplyResources(this.utf8BomRadioButtonDontAdd, "utf8BomRadioButtonDontAdd");
			this.utf8BomRadioButtonDontAdd.Name = "utf8BomRadioButtonDontAdd";
			this.utf8BomRadioButtonDontAdd.TabStop = true;
			this.utf8BomRadioButtonDontAdd.Tag = "Preserve";
			this.utf8BomRadioButtonDontAdd.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.xmlLanguageDoNotChangeRadioButton);
			this.groupBox2.Controls.Add(this.xmlLanguageChangeAllToTargetRadioButton);
			this.groupBox2.Controls.Add(this.xmlLanguageChangeSourceToTargetRadioButton);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// xmlLanguageDoNotChangeRadioButton
			// 
			resources.ApplyResources(this.xmlLanguageDoNotChangeRadioButton, "xmlLanguageDoNotChangeRadioButton");
			this.xmlLanguageDoNotChangeRadioButton.Name = "xmlLanguageDoNotChangeRadioButton";
			this.xmlLanguageDoNotChangeRadioButton.TabStop = true;
			this.xmlLanguageDoNotChangeRadioButton.UseVisualStyleBackColor = true;
			// 
			// xmlLanguageChangeAllToTargetRadioButton
			// 
			resources.ApplyResources(this.xmlLanguageChangeAllToTargetRadioButton, "xmlLanguageChangeAllToTargetRadioButton");
			this.xmlLanguageChangeAllToTargetRadioButton.Name = "xmlLanguageChangeAllToTargetRadioButton";
			this.xmlLanguageChangeAllToTargetRadioButton.TabStop = true;
			this.xmlLanguageChangeAllToTargetRadioButton.UseVisualStyleBackColor = true;
			// 
			// xmlLanguageChangeSourceToTargetRadioButton
			// 
			resources.ApplyResources(this.xmlLanguageChangeSourceToTargetRadioButton, "xmlLanguageChangeSourceToTargetRadioButton");
			this.xmlLanguageChangeSourceToTargetRadioButton.Name = "xmlLanguageChangeSourceToTargetRadioButton";
			this.xmlLanguageChangeSourceToTargetRadioButton.TabStop = true;
			this.xmlLanguageChangeSourceToTargetRadioButton.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.radioButtonDoNotChange);
			this.groupBox3.Controls.Add(this.radioButtonChangeCharsetOnlyIfMetaIsPresent);
			this.groupBox3.Controls.Add(this.radioButtonChangeCharsetAddMetaIfNotPresent);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// radioButtonDoNotChange
			// 
			resources.ApplyResources(this.radioButtonDoNotChange, "radioButtonDoNotChange");
			this.radioButtonDoNotChange.Name = "radioButtonDoNotChange";
			this.radioButtonDoNotChange.TabStop = true;
			this.radioButtonDoNotChange.UseVisualStyleBackColor = true;
			// 
			// radioButtonChangeCharsetOnlyIfMetaIsPresent
			// 
			resources.ApplyResources(this.radioButtonChangeCharsetOnlyIfMetaIsPresent, "radioButtonChangeCharsetOnlyIfMetaIsPresent");
			this.radioButtonChangeCharsetOnlyIfMetaIsPresent.Name = "radioButtonChangeCharsetOnlyIfMetaIsPresent";
			this.radioButtonChangeCharsetOnlyIfMetaIsPresent.TabStop = true;
			this.radioButtonChangeCharsetOnlyIfMetaIsPresent.UseVisualStyleBackColor = true;
			// 
			// radioButtonChangeCharsetAddMetaIfNotPresent
			// 
			resources.ApplyResources(this.radioButtonChangeCharsetAddMetaIfNotPresent, "radioButtonChangeCharsetAddMetaIfNotPresent");
			this.radioButtonChangeCharsetAddMetaIfNotPresent.Name = "radioButtonChangeCharsetAddMetaIfNotPresent";
			this.radioButtonChangeCharsetAddMetaIfNotPresent.TabStop = true;
			this.radioButtonChangeCharsetAddMetaIfNotPresent.UseVisualStyleBackColor = true;
			// 
			// WriterOptionsControlBase
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "WriterOptionsControlBase";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton utf8BomRadioButtonRemoveIfPresent;
		private System.Windows.Forms.RadioButton utf8BomRadioButtonAddIfMissing;
		private System.Windows.Forms.RadioButton utf8BomRadioButtonDontAdd;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton xmlLanguageDoNotChangeRadioButton;
		private System.Windows.Forms.RadioButton xmlLanguageChangeAllToTargetRadioButton;
		private System.Windows.Forms.RadioButton xmlLanguageChangeSourceToTargetRadioButton;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioButtonDoNotChange;
		private System.Windows.Forms.RadioButton radioButtonChangeCharsetOnlyIfMetaIsPresent;
		private System.Windows.Forms.RadioButton radioButtonChangeCharsetAddMetaIfNotPresent;
		#endregion
	}
}
