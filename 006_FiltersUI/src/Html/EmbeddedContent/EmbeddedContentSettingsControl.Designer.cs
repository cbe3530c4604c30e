namespace Filters.UI.Html.EmbeddedContent
{
    partial class EmbeddedContentSettingsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmbeddedContentSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.structureInfoListView = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.addStructureInfoBtn = new System.Windows.Forms.Button();
            this.removeStructureInfoBtn = new System.Windows.Forms.Button();
            this.configureRegexRulesButton = new System.Windows.Forms.Button();
            this.tableLayoutPanelEmbeddedContent = new System.Windows.Forms.TableLayoutPanel();
            this.removeParserRuleButton = new System.Windows.Forms.Button();
            this.editParserRuleButton = new System.Windows.Forms.Button();
            this.listViewEmbeddedContentProcessors = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.addParserRuleButton = new System.Windows.Forms.Button();
            this.serverSideScriptCheckBox = new System.Windows.Forms.CheckBox();
            this.regexProcessorRadioBtn = new System.Windows.Forms.RadioButton();
            this.embeddedContentRulesRadioBtn = new System.Windows.Forms.RadioButton();
            this.configEmbeddedContentCheckbox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.serverSideProcessorIdComboBox = new Filters.UI.Common.AdministrationUI.EmbeddedProcessorIdComboBox();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanelEmbeddedContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanelEmbeddedContent, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.serverSideScriptCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.regexProcessorRadioBtn, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.embeddedContentRulesRadioBtn, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.configEmbeddedContentCheckbox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.serverSideProcessorIdComboBox, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.structureInfoListView, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.addStructureInfoBtn, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.removeStructureInfoBtn, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.configureRegexRulesButton, 2, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel2.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // structureInfoListView
            // 
            resources.ApplyResources(this.structureInfoListView, "structureInfoListView");
            this.structureInfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            this.tableLayoutPanel2.SetColumnSpan(this.structureInfoListView, 2);
            this.structureInfoListView.HideSelection = false;
            this.structureInfoListView.Name = "structureInfoListView";
            this.tableLayoutPanel2.SetRowSpan(this.structureInfoListView, 3);
            this.structureInfoListView.UseCompatibleStateImageBehavior = false;
            this.structureInfoListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // addStructureInfoBtn
            // 
            resources.ApplyResources(this.addStructureInfoBtn, "addStructureInfoBtn");
            this.addStructureInfoBtn.Name = "addStructureInfoBtn";
            this.addStructureInfoBtn.UseVisualStyleBackColor = true;
            this.addStructureInfoBtn.Click += new System.EventHandler(this.addStructureInfoBtn_Click);
            // 
            // removeStructureInfoBtn
            // 
            resources.ApplyResources(this.removeStructureInfoBtn, "removeStructureInfoBtn");
            this.removeStructureInfoBtn.Name = "removeStructureInfoBtn";
            this.removeStructureInfoBtn.UseVisualStyleBackColor = true;
            this.removeStructureInfoBtn.Click += new System.EventHandler(this.removeStructureInfoBtn_Click);
            // 
            // configureRegexRulesButton
            // 
            resources.ApplyResources(this.configureRegexRulesButton, "configureRegexRulesButton");
            this.configureRegexRulesButton.Name = "configureRegexRulesButton";
            this.configureRegexRulesButton.UseVisualStyleBackColor = true;
            this.configureRegexRulesButton.Click += new System.EventHandler(this.configureRegexRulesButton_Click);
            // 
            // tableLayoutPanelEmbeddedContent
            // 
            resources.ApplyResources(this.tableLayoutPanelEmbeddedContent, "tableLayoutPanelEmbeddedContent");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanelEmbeddedContent, 2);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.removeParserRuleButton, 1, 2);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.editParserRuleButton, 1, 1);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.listViewEmbeddedContentProcessors, 0, 0);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.addParserRuleButton, 1, 0);
            this.tableLayoutPanelEmbeddedContent.Name = "tableLayoutPanelEmbeddedContent";
            // 
            // removeParserRuleButton
            // 
            resources.ApplyResources(this.removeParserRuleButton, "removeParserRuleButton");
            this.removeParserRuleButton.Name = "removeParserRuleButton";
            this.removeParserRuleButton.UseVisualStyleBackColor = true;
            this.removeParserRuleButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // editParserRuleButton
            // 
            resources.ApplyResources(this.editParserRuleButton, "editParserRuleButton");
            this.editParserRuleButton.Name = "editParserRuleButton";
            this.editParserRuleButton.UseVisualStyleBackColor = true;
            this.editParserRuleButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // listViewEmbeddedContentProcessors
            // 
            resources.ApplyResources(this.listViewEmbeddedContentProcessors, "listViewEmbeddedContentProcessors");
            this.listViewEmbeddedContentProcessors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader2});
            this.listViewEmbeddedContentProcessors.FullRowSelect = true;
            this.listViewEmbeddedContentProcessors.HideSelection = false;
            this.listViewEmbeddedContentProcessors.MultiSelect = false;
            this.listViewEmbeddedContentProcessors.Name = "listViewEmbeddedContentProcessors";
            this.tableLayoutPanelEmbeddedContent.SetRowSpan(this.listViewEmbeddedContentProcessors, 3);
            this.listViewEmbeddedContentProcessors.UseCompatibleStateImageBehavior = false;
            this.listViewEmbeddedContentProcessors.View = System.Windows.Forms.View.Details;
            this.listViewEmbeddedContentProcessors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewEmbeddedContentProcessors_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // addParserRuleButton
            // 
            resources.ApplyResources(this.addParserRuleButton, "addParserRuleButton");
            this.addParserRuleButton.Name = "addParserRuleButton";
            this.addParserRuleButton.UseVisualStyleBackColor = true;
            this.addParserRuleButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // serverSideScriptCheckBox
            // 
            resources.ApplyResources(this.serverSideScriptCheckBox, "serverSideScriptCheckBox");
            this.serverSideScriptCheckBox.Name = "serverSideScriptCheckBox";
            this.serverSideScriptCheckBox.UseVisualStyleBackColor = true;
            this.serverSideScriptCheckBox.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // regexProcessorRadioBtn
            // 
            resources.ApplyResources(this.regexProcessorRadioBtn, "regexProcessorRadioBtn");
            this.tableLayoutPanel1.SetColumnSpan(this.regexProcessorRadioBtn, 2);
            this.regexProcessorRadioBtn.Name = "regexProcessorRadioBtn";
            this.regexProcessorRadioBtn.TabStop = true;
            this.regexProcessorRadioBtn.UseVisualStyleBackColor = true;
            this.regexProcessorRadioBtn.CheckedChanged += new System.EventHandler(this.regexProcessorRadioBtn_CheckedChanged);
            // 
            // embeddedContentRulesRadioBtn
            // 
            resources.ApplyResources(this.embeddedContentRulesRadioBtn, "embeddedContentRulesRadioBtn");
            this.tableLayoutPanel1.SetColumnSpan(this.embeddedContentRulesRadioBtn, 2);
            this.embeddedContentRulesRadioBtn.Name = "embeddedContentRulesRadioBtn";
            this.embeddedContentRulesRadioBtn.TabStop = true;
            this.embeddedContentRulesRadioBtn.UseVisualStyleBackColor = true;
            this.embeddedContentRulesRadioBtn.CheckedChanged += new System.EventHandler(this.embeddedContentRulesRadioBtn_CheckedChanged);
            // 
            // configEmbeddedContentCheckbox
            // 
            resources.ApplyResources(this.configEmbeddedContentCheckbox, "configEmbeddedContentCheckbox");
            this.tableLayoutPanel1.SetColumnSpan(this.configEmbeddedContentCheckbox, 2);
            this.configEmbeddedContentCheckbox.Name = "configEmbeddedContentCheckbox";
            this.configEmbeddedContentCheckbox.UseVisualStyleBackColor = true;
            this.configEmbeddedContentCheckbox.CheckedChanged += new System.EventHandler(this.configEmbeddedContentCheckbox_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            this.label2.Name = "label2";
            // 
            // serverSideProcessorIdComboBox
            // 
            resources.ApplyResources(this.serverSideProcessorIdComboBox, "serverSideProcessorIdComboBox");
            this.serverSideProcessorIdComboBox.FormattingEnabled = true;
            this.serverSideProcessorIdComboBox.Name = "serverSideProcessorIdComboBox";
            // 
            // EmbeddedContentSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "EmbeddedContentSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanelEmbeddedContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox serverSideScriptCheckBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEmbeddedContent;
        private System.Windows.Forms.Button removeParserRuleButton;
        private System.Windows.Forms.Button editParserRuleButton;
        private System.Windows.Forms.ListView listViewEmbeddedContentProcessors;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button addParserRuleButton;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.RadioButton regexProcessorRadioBtn;
        private System.Windows.Forms.RadioButton embeddedContentRulesRadioBtn;
        private System.Windows.Forms.CheckBox configEmbeddedContentCheckbox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView structureInfoListView;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button addStructureInfoBtn;
        private System.Windows.Forms.Button removeStructureInfoBtn;
        private System.Windows.Forms.Button configureRegexRulesButton;
        private Common.AdministrationUI.EmbeddedProcessorIdComboBox serverSideProcessorIdComboBox;
    }
}
