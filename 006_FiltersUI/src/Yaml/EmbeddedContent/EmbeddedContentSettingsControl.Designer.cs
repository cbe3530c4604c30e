namespace Filters.UI.Yaml.EmbeddedContent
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
            this.groupBoxEmbeddedContent = new System.Windows.Forms.GroupBox();
            this.rootTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelEmbeddedContent = new System.Windows.Forms.TableLayoutPanel();
            this.removeParserRuleButton = new System.Windows.Forms.Button();
            this.editParserRuleButton = new System.Windows.Forms.Button();
            this.listViewEmbeddedContentProcessors = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.addParserRuleButton = new System.Windows.Forms.Button();
            this.useRegexRadioButton = new System.Windows.Forms.RadioButton();
            this.processEmbeddedContentCheckBox = new System.Windows.Forms.CheckBox();
            this.useParserRulesRadioButton = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.structureInfoListView = new System.Windows.Forms.ListView();
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.addStructureInfoButton = new System.Windows.Forms.Button();
            this.removeStructureInfoButton = new System.Windows.Forms.Button();
            this.configureRegexRulesButton = new System.Windows.Forms.Button();
            this.literarAndFoldedScalarsRadioButton = new System.Windows.Forms.RadioButton();
            this.literalAndFoldedProcessorComboBox = new Filters.UI.Common.AdministrationUI.EmbeddedProcessorIdComboBox();
            this.groupBoxEmbeddedContent.SuspendLayout();
            this.rootTableLayout.SuspendLayout();
            this.tableLayoutPanelEmbeddedContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxEmbeddedContent
            // 
            resources.ApplyResources(this.groupBoxEmbeddedContent, "groupBoxEmbeddedContent");
            this.groupBoxEmbeddedContent.Controls.Add(this.rootTableLayout);
            this.groupBoxEmbeddedContent.Name = "groupBoxEmbeddedContent";
            this.groupBoxEmbeddedContent.TabStop = false;
            // 
            // rootTableLayout
            // 
            resources.ApplyResources(this.rootTableLayout, "rootTableLayout");
            this.rootTableLayout.Controls.Add(this.tableLayoutPanelEmbeddedContent, 1, 4);
            this.rootTableLayout.Controls.Add(this.useRegexRadioButton, 1, 7);
            this.rootTableLayout.Controls.Add(this.processEmbeddedContentCheckBox, 0, 0);
            this.rootTableLayout.Controls.Add(this.useParserRulesRadioButton, 1, 3);
            this.rootTableLayout.Controls.Add(this.tableLayoutPanel1, 1, 9);
            this.rootTableLayout.Controls.Add(this.literarAndFoldedScalarsRadioButton, 1, 2);
            this.rootTableLayout.Controls.Add(this.literalAndFoldedProcessorComboBox, 2, 2);
            this.rootTableLayout.Name = "rootTableLayout";
            // 
            // tableLayoutPanelEmbeddedContent
            // 
            resources.ApplyResources(this.tableLayoutPanelEmbeddedContent, "tableLayoutPanelEmbeddedContent");
            this.rootTableLayout.SetColumnSpan(this.tableLayoutPanelEmbeddedContent, 2);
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
            this.listViewEmbeddedContentProcessors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.listViewEmbeddedContentProcessors, "listViewEmbeddedContentProcessors");
            this.listViewEmbeddedContentProcessors.FullRowSelect = true;
            this.listViewEmbeddedContentProcessors.HideSelection = false;
            this.listViewEmbeddedContentProcessors.MultiSelect = false;
            this.listViewEmbeddedContentProcessors.Name = "listViewEmbeddedContentProcessors";
            this.tableLayoutPanelEmbeddedContent.SetRowSpan(this.listViewEmbeddedContentProcessors, 6);
            this.listViewEmbeddedContentProcessors.UseCompatibleStateImageBehavior = false;
            this.listViewEmbeddedContentProcessors.View = System.Windows.Forms.View.Details;
            this.listViewEmbeddedContentProcessors.SelectedIndexChanged += new System.EventHandler(this.listViewEmbeddedContentProcessors_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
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
            // useRegexRadioButton
            // 
            resources.ApplyResources(this.useRegexRadioButton, "useRegexRadioButton");
            this.rootTableLayout.SetColumnSpan(this.useRegexRadioButton, 2);
            this.useRegexRadioButton.Name = "useRegexRadioButton";
            this.useRegexRadioButton.TabStop = true;
            this.useRegexRadioButton.UseVisualStyleBackColor = true;
            this.useRegexRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // processEmbeddedContentCheckBox
            // 
            resources.ApplyResources(this.processEmbeddedContentCheckBox, "processEmbeddedContentCheckBox");
            this.rootTableLayout.SetColumnSpan(this.processEmbeddedContentCheckBox, 3);
            this.processEmbeddedContentCheckBox.Name = "processEmbeddedContentCheckBox";
            this.processEmbeddedContentCheckBox.UseVisualStyleBackColor = true;
            this.processEmbeddedContentCheckBox.CheckedChanged += new System.EventHandler(this.processEmbeddedContentCheckBox_CheckedChanged);
            // 
            // useParserRulesRadioButton
            // 
            resources.ApplyResources(this.useParserRulesRadioButton, "useParserRulesRadioButton");
            this.rootTableLayout.SetColumnSpan(this.useParserRulesRadioButton, 2);
            this.useParserRulesRadioButton.Name = "useParserRulesRadioButton";
            this.useParserRulesRadioButton.TabStop = true;
            this.useParserRulesRadioButton.UseVisualStyleBackColor = true;
            this.useParserRulesRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.rootTableLayout.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.structureInfoListView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.addStructureInfoButton, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.removeStructureInfoButton, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.configureRegexRulesButton, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Name = "label1";
            // 
            // structureInfoListView
            // 
            this.structureInfoListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            resources.ApplyResources(this.structureInfoListView, "structureInfoListView");
            this.tableLayoutPanel1.SetColumnSpan(this.structureInfoListView, 2);
            this.structureInfoListView.HideSelection = false;
            this.structureInfoListView.MultiSelect = false;
            this.structureInfoListView.Name = "structureInfoListView";
            this.tableLayoutPanel1.SetRowSpan(this.structureInfoListView, 3);
            this.structureInfoListView.UseCompatibleStateImageBehavior = false;
            this.structureInfoListView.View = System.Windows.Forms.View.Details;
            this.structureInfoListView.SelectedIndexChanged += new System.EventHandler(this.structureInfoListView_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // addStructureInfoButton
            // 
            resources.ApplyResources(this.addStructureInfoButton, "addStructureInfoButton");
            this.addStructureInfoButton.Name = "addStructureInfoButton";
            this.addStructureInfoButton.UseVisualStyleBackColor = true;
            this.addStructureInfoButton.Click += new System.EventHandler(this.addStructureInfoButton_Click);
            // 
            // removeStructureInfoButton
            // 
            resources.ApplyResources(this.removeStructureInfoButton, "removeStructureInfoButton");
            this.removeStructureInfoButton.Name = "removeStructureInfoButton";
            this.removeStructureInfoButton.UseVisualStyleBackColor = true;
            this.removeStructureInfoButton.Click += new System.EventHandler(this.removeStructureInfoButton_Click);
            // 
            // configureRegexRulesButton
            // 
            resources.ApplyResources(this.configureRegexRulesButton, "configureRegexRulesButton");
            this.configureRegexRulesButton.Name = "configureRegexRulesButton";
            this.configureRegexRulesButton.UseVisualStyleBackColor = true;
            this.configureRegexRulesButton.Click += new System.EventHandler(this.configureRegexRulesButton_Click);
            // 
            // literarAndFoldedScalarsRadioButton
            // 
            resources.ApplyResources(this.literarAndFoldedScalarsRadioButton, "literarAndFoldedScalarsRadioButton");
            this.literarAndFoldedScalarsRadioButton.Name = "literarAndFoldedScalarsRadioButton";
            this.literarAndFoldedScalarsRadioButton.TabStop = true;
            this.literarAndFoldedScalarsRadioButton.UseVisualStyleBackColor = true;
            this.literarAndFoldedScalarsRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // literalAndFoldedProcessorComboBox
            // 
            this.literalAndFoldedProcessorComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.literalAndFoldedProcessorComboBox, "literalAndFoldedProcessorComboBox");
            this.literalAndFoldedProcessorComboBox.Name = "literalAndFoldedProcessorComboBox";
            // 
            // EmbeddedContentSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxEmbeddedContent);
            this.Name = "EmbeddedContentSettingsControl";
            this.groupBoxEmbeddedContent.ResumeLayout(false);
            this.rootTableLayout.ResumeLayout(false);
            this.rootTableLayout.PerformLayout();
            this.tableLayoutPanelEmbeddedContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxEmbeddedContent;
        private System.Windows.Forms.TableLayoutPanel rootTableLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEmbeddedContent;
        private System.Windows.Forms.Button removeParserRuleButton;
        private System.Windows.Forms.Button editParserRuleButton;
        private System.Windows.Forms.ListView listViewEmbeddedContentProcessors;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button addParserRuleButton;
        private System.Windows.Forms.RadioButton useRegexRadioButton;
        private System.Windows.Forms.CheckBox processEmbeddedContentCheckBox;
        private System.Windows.Forms.RadioButton useParserRulesRadioButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView structureInfoListView;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button addStructureInfoButton;
        private System.Windows.Forms.Button removeStructureInfoButton;
        private System.Windows.Forms.Button configureRegexRulesButton;
        private System.Windows.Forms.RadioButton literarAndFoldedScalarsRadioButton;
        private Common.AdministrationUI.EmbeddedProcessorIdComboBox literalAndFoldedProcessorComboBox;
    }
}
