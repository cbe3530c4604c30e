namespace Filters.UI.DotNetLibraries
{
    partial class CommonSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
            this.groupResxSatellite = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxUseNeutralCulture = new System.Windows.Forms.CheckBox();
            this.checkBoxPlaceDllInMatchingFolder = new System.Windows.Forms.CheckBox();
            this.labelSigningKey = new System.Windows.Forms.Label();
            this.textBoxSigningKey = new System.Windows.Forms.TextBox();
            this.selectSigningKeyButton = new System.Windows.Forms.Button();
            this.checkBoxConvertHotKeyCharacterToPlaceholder = new System.Windows.Forms.CheckBox();
            this._selectSigningKeyFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupResxSatellite.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupResxSatellite
            // 
            resources.ApplyResources(this.groupResxSatellite, "groupResxSatellite");
            this.groupResxSatellite.Controls.Add(this.tableLayoutPanel1);
            this.groupResxSatellite.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupResxSatellite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupResxSatellite.Name = "groupResxSatellite";
            this.groupResxSatellite.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.checkBoxUseNeutralCulture, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxPlaceDllInMatchingFolder, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelSigningKey, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSigningKey, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.selectSigningKeyButton, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxConvertHotKeyCharacterToPlaceholder, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // checkBoxUseNeutralCulture
            // 
            resources.ApplyResources(this.checkBoxUseNeutralCulture, "checkBoxUseNeutralCulture");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxUseNeutralCulture, 2);
            this.checkBoxUseNeutralCulture.Name = "checkBoxUseNeutralCulture";
            this.checkBoxUseNeutralCulture.UseVisualStyleBackColor = true;
            // 
            // checkBoxPlaceDllInMatchingFolder
            // 
            resources.ApplyResources(this.checkBoxPlaceDllInMatchingFolder, "checkBoxPlaceDllInMatchingFolder");
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxPlaceDllInMatchingFolder, 2);
            this.checkBoxPlaceDllInMatchingFolder.Name = "checkBoxPlaceDllInMatchingFolder";
            this.checkBoxPlaceDllInMatchingFolder.UseVisualStyleBackColor = true;
            // 
            // labelSigningKey
            // 
            resources.ApplyResources(this.labelSigningKey, "labelSigningKey");
            this.labelSigningKey.Name = "labelSigningKey";
            // 
            // textBoxSigningKey
            // 
            resources.ApplyResources(this.textBoxSigningKey, "textBoxSigningKey");
            this.textBoxSigningKey.Name = "textBoxSigningKey";
            // 
            // selectSigningKeyButton
            // 
            resources.ApplyResources(this.selectSigningKeyButton, "selectSigningKeyButton");
            this.selectSigningKeyButton.Name = "selectSigningKeyButton";
            this.selectSigningKeyButton.UseVisualStyleBackColor = true;
            this.selectSigningKeyButton.Click += new System.EventHandler(this.selectSigningKeyButton_Click);
            // 
            // checkBoxConvertHotKeyCharacterToPlaceholder
            // 
            resources.ApplyResources(this.checkBoxConvertHotKeyCharacterToPlaceholder, "checkBoxConvertHotKeyCharacterToPlaceholder");
            this.checkBoxConvertHotKeyCharacterToPlaceholder.Name = "checkBoxConvertHotKeyCharacterToPlaceholder";
            this.checkBoxConvertHotKeyCharacterToPlaceholder.UseVisualStyleBackColor = true;
            // 
            // _selectSigningKeyFileDialog
            // 
            this._selectSigningKeyFileDialog.FileName = "openSelectSigningKeyFileDialog";
            // 
            // CommonSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupResxSatellite);
            this.Name = "CommonSettingsControl";
            this.groupResxSatellite.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupResxSatellite;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox checkBoxUseNeutralCulture;
        private System.Windows.Forms.CheckBox checkBoxPlaceDllInMatchingFolder;
        private System.Windows.Forms.Label labelSigningKey;
        private System.Windows.Forms.TextBox textBoxSigningKey;
        private System.Windows.Forms.OpenFileDialog _selectSigningKeyFileDialog;
        private System.Windows.Forms.Button selectSigningKeyButton;
        private System.Windows.Forms.CheckBox checkBoxConvertHotKeyCharacterToPlaceholder;
    }
}
