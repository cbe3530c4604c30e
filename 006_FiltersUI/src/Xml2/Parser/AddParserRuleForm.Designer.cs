namespace Filters.UI.Xml2.Parser
{
    partial class AddParserRuleForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddParserRuleForm));
            Garletor.FileTypeSupport.Filters.Xml.Settings.XmlAdvancedTagProperties xmlAdvancedTagProperties1 = new Garletor.FileTypeSupport.Filters.Xml.Settings.XmlAdvancedTagProperties();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPanel1 = new Filters.UI.Common.AdministrationUI.ButtonPanel();
            this.elementGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.propertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lengthRestrictionsControl1 = new Filters.UI.Xml2.Parser.LengthRestrictionsControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.canHideCheckBox = new System.Windows.Forms.CheckBox();
            this.tagTypeComboBox = new System.Windows.Forms.ComboBox();
            this.translateComboBox = new System.Windows.Forms.ComboBox();
            this.sidXPathTextBox = new System.Windows.Forms.TextBox();
            this.sidXPathLabel = new System.Windows.Forms.Label();
            this.protectionLabel = new System.Windows.Forms.Label();
            this.tagTypeLabel = new System.Windows.Forms.Label();
            this.CustomContextGroupBox = new System.Windows.Forms.GroupBox();
            this.contextInformationPropertiesControl1 = new Filters.UI.Xml2.Parser.ContextInformationPropertiesControl();
            this.whiteSpaceComboBox = new System.Windows.Forms.ComboBox();
            this.segmentationHintComboBox = new System.Windows.Forms.ComboBox();
            this.segmentationLabel = new System.Windows.Forms.Label();
            this.formattingTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.editFormattingButton = new System.Windows.Forms.Button();
            this.formattingTextBox = new Filters.UI.Xml2.Parser.ReadOnlyTextBox();
            this.formattingLabel = new System.Windows.Forms.Label();
            this.commentXPathLabel = new System.Windows.Forms.Label();
            this.commentXPathTextBox = new System.Windows.Forms.TextBox();
            this.whitespaceLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.elementGroupBox.SuspendLayout();
            this.propertiesGroupBox.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.CustomContextGroupBox.SuspendLayout();
            this.formattingTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonPanel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.elementGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.propertiesGroupBox, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonPanel1
            // 
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.ButtonHeight = 23;
            this.buttonPanel1.ButtonMargin = 5;
            this.buttonPanel1.ButtonRightMargin = 5;
            this.buttonPanel1.ButtonTopMargin = 5;
            this.buttonPanel1.ButtonWidth = 75;
            this.buttonPanel1.Name = "buttonPanel1";
            this.buttonPanel1.ButtonClicked += new Filters.UI.Common.AdministrationUI.ButtonClickEventHandler(this.buttonPanel1_ButtonClicked_1);
            // 
            // elementGroupBox
            // 
            resources.ApplyResources(this.elementGroupBox, "elementGroupBox");
            this.elementGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.elementGroupBox.Name = "elementGroupBox";
            this.elementGroupBox.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // propertiesGroupBox
            // 
            resources.ApplyResources(this.propertiesGroupBox, "propertiesGroupBox");
            this.propertiesGroupBox.Controls.Add(this.tableLayoutPanel5);
            this.propertiesGroupBox.Name = "propertiesGroupBox";
            this.propertiesGroupBox.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.lengthRestrictionsControl1, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.tagTypeComboBox, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.translateComboBox, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.sidXPathTextBox, 1, 5);
            this.tableLayoutPanel5.Controls.Add(this.sidXPathLabel, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.protectionLabel, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tagTypeLabel, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.CustomContextGroupBox, 0, 7);
            this.tableLayoutPanel5.Controls.Add(this.whiteSpaceComboBox, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.segmentationHintComboBox, 3, 1);
            this.tableLayoutPanel5.Controls.Add(this.segmentationLabel, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.formattingTableLayout, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.formattingLabel, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.commentXPathLabel, 0, 6);
            this.tableLayoutPanel5.Controls.Add(this.commentXPathTextBox, 1, 6);
            this.tableLayoutPanel5.Controls.Add(this.whitespaceLabel, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // lengthRestrictionsControl1
            // 
            xmlAdvancedTagProperties1.MaximumLength = "";
            xmlAdvancedTagProperties1.MaximumLengthXPathResult = null;
            xmlAdvancedTagProperties1.MinimumLength = "";
            xmlAdvancedTagProperties1.MinimumLengthXPathResult = null;
            this.lengthRestrictionsControl1.AdvancedTagProperties = xmlAdvancedTagProperties1;
            resources.ApplyResources(this.lengthRestrictionsControl1, "lengthRestrictionsControl1");
            this.tableLayoutPanel5.SetColumnSpan(this.lengthRestrictionsControl1, 4);
            this.lengthRestrictionsControl1.Name = "lengthRestrictionsControl1";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel3, 4);
            this.tableLayoutPanel3.Controls.Add(this.canHideCheckBox, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // canHideCheckBox
            // 
            resources.ApplyResources(this.canHideCheckBox, "canHideCheckBox");
            this.canHideCheckBox.Name = "canHideCheckBox";
            this.canHideCheckBox.UseVisualStyleBackColor = true;
            // 
            // tagTypeComboBox
            // 
            resources.ApplyResources(this.tagTypeComboBox, "tagTypeComboBox");
            this.tagTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tagTypeComboBox.FormattingEnabled = true;
            this.tagTypeComboBox.Name = "tagTypeComboBox";
            this.tagTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.tagTypeComboBox_SelectedIndexChanged);
            // 
            // translateComboBox
            // 
            resources.ApplyResources(this.translateComboBox, "translateComboBox");
            this.translateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.translateComboBox.FormattingEnabled = true;
            this.translateComboBox.Name = "translateComboBox";
            // 
            // sidXPathTextBox
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.sidXPathTextBox, 3);
            resources.ApplyResources(this.sidXPathTextBox, "sidXPathTextBox");
            this.sidXPathTextBox.Name = "sidXPathTextBox";
            // 
            // sidXPathLabel
            // 
            resources.ApplyResources(this.sidXPathLabel, "sidXPathLabel");
            this.sidXPathLabel.Name = "sidXPathLabel";
            // 
            // protectionLabel
            // 
            resources.ApplyResources(this.protectionLabel, "protectionLabel");
            this.protectionLabel.Name = "protectionLabel";
            // 
            // tagTypeLabel
            // 
            resources.ApplyResources(this.tagTypeLabel, "tagTypeLabel");
            this.tagTypeLabel.Name = "tagTypeLabel";
            // 
            // CustomContextGroupBox
            // 
            resources.ApplyResources(this.CustomContextGroupBox, "CustomContextGroupBox");
            this.tableLayoutPanel5.SetColumnSpan(this.CustomContextGroupBox, 4);
            this.CustomContextGroupBox.Controls.Add(this.contextInformationPropertiesControl1);
            this.CustomContextGroupBox.Name = "CustomContextGroupBox";
            this.CustomContextGroupBox.TabStop = false;
            // 
            // contextInformationPropertiesControl1
            // 
            resources.ApplyResources(this.contextInformationPropertiesControl1, "contextInformationPropertiesControl1");
            this.contextInformationPropertiesControl1.Name = "contextInformationPropertiesControl1";
            // 
            // whiteSpaceComboBox
            // 
            resources.ApplyResources(this.whiteSpaceComboBox, "whiteSpaceComboBox");
            this.whiteSpaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.whiteSpaceComboBox.FormattingEnabled = true;
            this.whiteSpaceComboBox.Name = "whiteSpaceComboBox";
            // 
            // segmentationHintComboBox
            // 
            resources.ApplyResources(this.segmentationHintComboBox, "segmentationHintComboBox");
            this.segmentationHintComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.segmentationHintComboBox.FormattingEnabled = true;
            this.segmentationHintComboBox.Name = "segmentationHintComboBox";
            // 
            // segmentationLabel
            // 
            resources.ApplyResources(this.segmentationLabel, "segmentationLabel");
            this.segmentationLabel.Name = "segmentationLabel";
            // 
            // formattingTableLayout
            // 
            resources.ApplyResources(this.formattingTableLayout, "formattingTableLayout");
            this.tableLayoutPanel5.SetColumnSpan(this.formattingTableLayout, 3);
            this.formattingTableLayout.Controls.Add(this.editFormattingButton, 1, 0);
            this.formattingTableLayout.Controls.Add(this.formattingTextBox, 0, 0);
            this.formattingTableLayout.Name = "formattingTableLayout";
            // 
            // editFormattingButton
            // 
            resources.ApplyResources(this.editFormattingButton, "editFormattingButton");
            this.editFormattingButton.Name = "editFormattingButton";
            this.editFormattingButton.UseVisualStyleBackColor = true;
            this.editFormattingButton.Click += new System.EventHandler(this.editFormattingButton_Click);
            // 
            // formattingTextBox
            // 
            resources.ApplyResources(this.formattingTextBox, "formattingTextBox");
            this.formattingTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.formattingTextBox.Name = "formattingTextBox";
            this.formattingTextBox.ReadOnly = true;
            // 
            // formattingLabel
            // 
            resources.ApplyResources(this.formattingLabel, "formattingLabel");
            this.formattingLabel.Name = "formattingLabel";
            // 
            // commentXPathLabel
            // 
            resources.ApplyResources(this.commentXPathLabel, "commentXPathLabel");
            this.commentXPathLabel.Name = "commentXPathLabel";
            // 
            // commentXPathTextBox
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.commentXPathTextBox, 3);
            resources.ApplyResources(this.commentXPathTextBox, "commentXPathTextBox");
            this.commentXPathTextBox.Name = "commentXPathTextBox";
            // 
            // whitespaceLabel
            // 
            resources.ApplyResources(this.whitespaceLabel, "whitespaceLabel");
            this.whitespaceLabel.Name = "whitespaceLabel";
            // 
            // AddParserRuleForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddParserRuleForm";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.elementGroupBox.ResumeLayout(false);
            this.elementGroupBox.PerformLayout();
            this.propertiesGroupBox.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.CustomContextGroupBox.ResumeLayout(false);
            this.CustomContextGroupBox.PerformLayout();
            this.formattingTableLayout.ResumeLayout(false);
            this.formattingTableLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Common.AdministrationUI.ButtonPanel buttonPanel1;
        private System.Windows.Forms.GroupBox elementGroupBox;
        private System.Windows.Forms.GroupBox propertiesGroupBox;
        private System.Windows.Forms.ComboBox tagTypeComboBox;
        private System.Windows.Forms.ComboBox translateComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox CustomContextGroupBox;
        private System.Windows.Forms.Button editFormattingButton;
        private System.Windows.Forms.TableLayoutPanel formattingTableLayout;
        private ReadOnlyTextBox formattingTextBox;
        private System.Windows.Forms.TextBox sidXPathTextBox;
        private System.Windows.Forms.Label sidXPathLabel;
        private System.Windows.Forms.Label tagTypeLabel;
        private System.Windows.Forms.Label protectionLabel;
        private System.Windows.Forms.Label formattingLabel;
        private ContextInformationPropertiesControl contextInformationPropertiesControl1;
        private System.Windows.Forms.ComboBox whiteSpaceComboBox;
        private System.Windows.Forms.ComboBox segmentationHintComboBox;
        private System.Windows.Forms.Label whitespaceLabel;
        private System.Windows.Forms.Label segmentationLabel;
        private System.Windows.Forms.Label commentXPathLabel;
        private System.Windows.Forms.TextBox commentXPathTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.CheckBox canHideCheckBox;
        private LengthRestrictionsControl lengthRestrictionsControl1;
    }
}
