namespace Filters.UI.Xml2.Validation
{
    partial class ValidationUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidationUserControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._checkBox_ValidateDuringFileDetection = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._listBox_SchemaFiles = new System.Windows.Forms.ListBox();
            this._button_AddSchemaLocation = new System.Windows.Forms.Button();
            this._button_RemoveSchemaLocation = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._radioButton_ApplyOverridesForAllDocuments = new System.Windows.Forms.RadioButton();
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._listBox_MasterSchemaFiles = new System.Windows.Forms.ListBox();
            this._button_Add_Master = new System.Windows.Forms.Button();
            this._button_Remove_Master = new System.Windows.Forms.Button();
            this._checkBox_ManuallySpecifySchema = new System.Windows.Forms.CheckBox();
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound = new System.Windows.Forms.CheckBox();
            this._checkBox_ValidateDuringTranslation = new System.Windows.Forms.CheckBox();
            this._checkBox_TreatAllWarningsAsParseErrors = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this._checkBox_ValidateDuringFileDetection, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBox4, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.groupBox2, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this._checkBox_ValidateDuringTranslation, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this._checkBox_TreatAllWarningsAsParseErrors, 1, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // _checkBox_ValidateDuringFileDetection
            // 
            resources.ApplyResources(this._checkBox_ValidateDuringFileDetection, "_checkBox_ValidateDuringFileDetection");
            this.tableLayoutPanel3.SetColumnSpan(this._checkBox_ValidateDuringFileDetection, 2);
            this._checkBox_ValidateDuringFileDetection.Name = "_checkBox_ValidateDuringFileDetection";
            this._checkBox_ValidateDuringFileDetection.UseVisualStyleBackColor = true;
            this._checkBox_ValidateDuringFileDetection.CheckedChanged += new System.EventHandler(this._checkBox_ValidateDuringFileDetection_CheckedChanged);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.tableLayoutPanel3.SetColumnSpan(this.groupBox4, 3);
            this.groupBox4.Controls.Add(this.tableLayoutPanel2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this._listBox_SchemaFiles, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._button_AddSchemaLocation, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this._button_RemoveSchemaLocation, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // _listBox_SchemaFiles
            // 
            resources.ApplyResources(this._listBox_SchemaFiles, "_listBox_SchemaFiles");
            this._listBox_SchemaFiles.FormattingEnabled = true;
            this._listBox_SchemaFiles.Name = "_listBox_SchemaFiles";
            this.tableLayoutPanel2.SetRowSpan(this._listBox_SchemaFiles, 4);
            this._listBox_SchemaFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listBox_SchemaFiles.SelectedIndexChanged += new System.EventHandler(this._listBox_SchemaFiles_SelectedIndexChanged);
            // 
            // _button_AddSchemaLocation
            // 
            resources.ApplyResources(this._button_AddSchemaLocation, "_button_AddSchemaLocation");
            this._button_AddSchemaLocation.Name = "_button_AddSchemaLocation";
            this._button_AddSchemaLocation.UseVisualStyleBackColor = true;
            this._button_AddSchemaLocation.Click += new System.EventHandler(this._button_AddSchemaLocation_Click);
            // 
            // _button_RemoveSchemaLocation
            // 
            resources.ApplyResources(this._button_RemoveSchemaLocation, "_button_RemoveSchemaLocation");
            this._button_RemoveSchemaLocation.Name = "_button_RemoveSchemaLocation";
            this._button_RemoveSchemaLocation.UseVisualStyleBackColor = true;
            this._button_RemoveSchemaLocation.Click += new System.EventHandler(this._button_RemoveSchemaLocation_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.tableLayoutPanel3.SetColumnSpan(this.groupBox2, 3);
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Controls.Add(this._checkBox_ManuallySpecifySchema);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._radioButton_ApplyOverridesForAllDocuments, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._button_Add_Master, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._button_Remove_Master, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _radioButton_ApplyOverridesForAllDocuments
            // 
            resources.ApplyResources(this._radioButton_ApplyOverridesForAllDocuments, "_radioButton_ApplyOverridesForAllDocuments");
            this._radioButton_ApplyOverridesForAllDocuments.Name = "_radioButton_ApplyOverridesForAllDocuments";
            this._radioButton_ApplyOverridesForAllDocuments.TabStop = true;
            this._radioButton_ApplyOverridesForAllDocuments.UseVisualStyleBackColor = true;
            // 
            // _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD
            // 
            resources.ApplyResources(this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD, "_radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD");
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Name = "_radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD";
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.TabStop = true;
            this._radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this._listBox_MasterSchemaFiles);
            this.groupBox3.Name = "groupBox3";
            this.tableLayoutPanel1.SetRowSpan(this.groupBox3, 5);
            this.groupBox3.TabStop = false;
            // 
            // _listBox_MasterSchemaFiles
            // 
            resources.ApplyResources(this._listBox_MasterSchemaFiles, "_listBox_MasterSchemaFiles");
            this._listBox_MasterSchemaFiles.FormattingEnabled = true;
            this._listBox_MasterSchemaFiles.Name = "_listBox_MasterSchemaFiles";
            this._listBox_MasterSchemaFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this._listBox_MasterSchemaFiles.SelectedIndexChanged += new System.EventHandler(this._listBox_MasterSchemaFiles_SelectedIndexChanged);
            // 
            // _button_Add_Master
            // 
            resources.ApplyResources(this._button_Add_Master, "_button_Add_Master");
            this._button_Add_Master.Name = "_button_Add_Master";
            this._button_Add_Master.UseVisualStyleBackColor = true;
            this._button_Add_Master.Click += new System.EventHandler(this._button_Add_Master_Click);
            // 
            // _button_Remove_Master
            // 
            resources.ApplyResources(this._button_Remove_Master, "_button_Remove_Master");
            this._button_Remove_Master.Name = "_button_Remove_Master";
            this._button_Remove_Master.UseVisualStyleBackColor = true;
            this._button_Remove_Master.Click += new System.EventHandler(this._button_Remove_Master_Click);
            // 
            // _checkBox_ManuallySpecifySchema
            // 
            resources.ApplyResources(this._checkBox_ManuallySpecifySchema, "_checkBox_ManuallySpecifySchema");
            this._checkBox_ManuallySpecifySchema.Name = "_checkBox_ManuallySpecifySchema";
            this._checkBox_ManuallySpecifySchema.UseVisualStyleBackColor = true;
            this._checkBox_ManuallySpecifySchema.CheckedChanged += new System.EventHandler(this._checkBox_ManuallySpecifySchema_CheckedChanged);
            // 
            // _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound
            // 
            resources.ApplyResources(this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound, "_checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound");
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Name = "_checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound";
            this._checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.UseVisualStyleBackColor = true;
            // 
            // _checkBox_ValidateDuringTranslation
            // 
            resources.ApplyResources(this._checkBox_ValidateDuringTranslation, "_checkBox_ValidateDuringTranslation");
            this.tableLayoutPanel3.SetColumnSpan(this._checkBox_ValidateDuringTranslation, 2);
            this._checkBox_ValidateDuringTranslation.Name = "_checkBox_ValidateDuringTranslation";
            this._checkBox_ValidateDuringTranslation.UseVisualStyleBackColor = true;
            // 
            // _checkBox_TreatAllWarningsAsParseErrors
            // 
            resources.ApplyResources(this._checkBox_TreatAllWarningsAsParseErrors, "_checkBox_TreatAllWarningsAsParseErrors");
            this._checkBox_TreatAllWarningsAsParseErrors.Name = "_checkBox_TreatAllWarningsAsParseErrors";
            this._checkBox_TreatAllWarningsAsParseErrors.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ValidationUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.groupBox1);
            this.Name = "ValidationUserControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox _checkBox_ValidateDuringFileDetection;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ListBox _listBox_SchemaFiles;
        private System.Windows.Forms.Button _button_AddSchemaLocation;
        private System.Windows.Forms.Button _button_RemoveSchemaLocation;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton _radioButton_ApplyOverridesForAllDocuments;
        private System.Windows.Forms.RadioButton _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListBox _listBox_MasterSchemaFiles;
        private System.Windows.Forms.Button _button_Add_Master;
        private System.Windows.Forms.Button _button_Remove_Master;
        private System.Windows.Forms.CheckBox _checkBox_ManuallySpecifySchema;
        private System.Windows.Forms.CheckBox _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound;
        private System.Windows.Forms.CheckBox _checkBox_ValidateDuringTranslation;
        private System.Windows.Forms.CheckBox _checkBox_TreatAllWarningsAsParseErrors;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;


    }
}
