using System.Windows.Forms;

namespace Filters.UI.Yaml.Parser
{
    partial class YamlParserSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(YamlParserSettingsControl));
            this.radioButtonExtractSpecific = new System.Windows.Forms.RadioButton();
            this.radioButtonExtractAll = new System.Windows.Forms.RadioButton();
            this.rootGroupBox = new System.Windows.Forms.GroupBox();
            this.rootTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.yamlPathsGroupBox = new System.Windows.Forms.GroupBox();
            this.yamlPathTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.listViewYamlTokens = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.extractStringsWithSpecificFormatTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.extractNullCheckBox = new System.Windows.Forms.CheckBox();
            this.extractNumbersCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.extractBooleansCheckBox = new System.Windows.Forms.CheckBox();
            this.rootGroupBox.SuspendLayout();
            this.rootTableLayout.SuspendLayout();
            this.yamlPathsGroupBox.SuspendLayout();
            this.yamlPathTableLayout.SuspendLayout();
            this.extractStringsWithSpecificFormatTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonExtractSpecific
            // 
            resources.ApplyResources(this.radioButtonExtractSpecific, "radioButtonExtractSpecific");
            this.radioButtonExtractSpecific.Name = "radioButtonExtractSpecific";
            this.radioButtonExtractSpecific.TabStop = true;
            this.radioButtonExtractSpecific.UseVisualStyleBackColor = true;
            this.radioButtonExtractSpecific.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonExtractAll
            // 
            resources.ApplyResources(this.radioButtonExtractAll, "radioButtonExtractAll");
            this.radioButtonExtractAll.Name = "radioButtonExtractAll";
            this.radioButtonExtractAll.TabStop = true;
            this.radioButtonExtractAll.UseVisualStyleBackColor = true;
            this.radioButtonExtractAll.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rootGroupBox
            // 
            resources.ApplyResources(this.rootGroupBox, "rootGroupBox");
            this.rootGroupBox.Controls.Add(this.rootTableLayout);
            this.rootGroupBox.Name = "rootGroupBox";
            this.rootGroupBox.TabStop = false;
            // 
            // rootTableLayout
            // 
            resources.ApplyResources(this.rootTableLayout, "rootTableLayout");
            this.rootTableLayout.Controls.Add(this.radioButtonExtractSpecific, 0, 2);
            this.rootTableLayout.Controls.Add(this.yamlPathsGroupBox, 0, 3);
            this.rootTableLayout.Controls.Add(this.radioButtonExtractAll, 0, 0);
            this.rootTableLayout.Controls.Add(this.extractStringsWithSpecificFormatTableLayout, 0, 1);
            this.rootTableLayout.Name = "rootTableLayout";
            // 
            // yamlPathsGroupBox
            // 
            this.yamlPathsGroupBox.Controls.Add(this.yamlPathTableLayout);
            resources.ApplyResources(this.yamlPathsGroupBox, "yamlPathsGroupBox");
            this.yamlPathsGroupBox.Name = "yamlPathsGroupBox";
            this.yamlPathsGroupBox.TabStop = false;
            // 
            // yamlPathTableLayout
            // 
            resources.ApplyResources(this.yamlPathTableLayout, "yamlPathTableLayout");
            this.yamlPathTableLayout.Controls.Add(this.listViewYamlTokens, 0, 0);
            this.yamlPathTableLayout.Controls.Add(this.addButton, 1, 0);
            this.yamlPathTableLayout.Controls.Add(this.editButton, 1, 1);
            this.yamlPathTableLayout.Controls.Add(this.removeButton, 1, 2);
            this.yamlPathTableLayout.Controls.Add(this.moveUpButton, 1, 3);
            this.yamlPathTableLayout.Controls.Add(this.moveDownButton, 1, 4);
            this.yamlPathTableLayout.Name = "yamlPathTableLayout";
            // 
            // listViewYamlTokens
            // 
            this.listViewYamlTokens.Columns.AddRange(new ColumnHeader[]{this.columnHeader1, this.columnHeader2, this.columnHeader3});
            resources.ApplyResources(this.listViewYamlTokens, "listViewYamlTokens");
            this.listViewYamlTokens.FullRowSelect = true;
            this.listViewYamlTokens.HideSelection = false;
            this.listViewYamlTokens.Name = "listViewYamlTokens";
            this.yamlPathTableLayout.SetRowSpan(this.listViewYamlTokens, 6);
            this.listViewYamlTokens.UseCompatibleStateImageBehavior = false;
            this.listViewYamlTokens.View = System.Windows.Forms.View.Details;
            this.listViewYamlTokens.SelectedIndexChanged += new System.EventHandler(this.listViewYamlTokens_SelectedIndexChanged);
            this.listViewYamlTokens.DoubleClick += new System.EventHandler(this.listViewYamlTokens_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // moveUpButton
            // 
            resources.ApplyResources(this.moveUpButton, "moveUpButton");
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            resources.ApplyResources(this.moveDownButton, "moveDownButton");
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // extractStringsWithSpecificFormatTableLayout
            // 
            resources.ApplyResources(this.extractStringsWithSpecificFormatTableLayout, "extractStringsWithSpecificFormatTableLayout");
            this.extractStringsWithSpecificFormatTableLayout.Controls.Add(this.extractNullCheckBox, 0, 3);
            this.extractStringsWithSpecificFormatTableLayout.Controls.Add(this.extractNumbersCheckBox, 0, 2);
            this.extractStringsWithSpecificFormatTableLayout.Controls.Add(this.label1, 0, 0);
            this.extractStringsWithSpecificFormatTableLayout.Controls.Add(this.extractBooleansCheckBox, 0, 1);
            this.extractStringsWithSpecificFormatTableLayout.Name = "extractStringsWithSpecificFormatTableLayout";
            // 
            // extractNullCheckBox
            // 
            resources.ApplyResources(this.extractNullCheckBox, "extractNullCheckBox");
            this.extractNullCheckBox.Name = "extractNullCheckBox";
            this.extractNullCheckBox.UseVisualStyleBackColor = true;
            // 
            // extractNumbersCheckBox
            // 
            resources.ApplyResources(this.extractNumbersCheckBox, "extractNumbersCheckBox");
            this.extractNumbersCheckBox.Name = "extractNumbersCheckBox";
            this.extractNumbersCheckBox.UseVisualStyleBackColor = true;

            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // extractBooleansCheckBox
            // 
            resources.ApplyResources(this.extractBooleansCheckBox, "extractBooleansCheckBox");
            this.extractBooleansCheckBox.Name = "extractBooleansCheckBox";
            this.extractBooleansCheckBox.UseVisualStyleBackColor = true;
            // 
            // YamlParserSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rootGroupBox);
            this.Name = "YamlParserSettingsControl";
            this.rootGroupBox.ResumeLayout(false);
            this.rootGroupBox.PerformLayout();
            this.rootTableLayout.ResumeLayout(false);
            this.rootTableLayout.PerformLayout();
            this.yamlPathsGroupBox.ResumeLayout(false);
            this.yamlPathTableLayout.ResumeLayout(false);
            this.extractStringsWithSpecificFormatTableLayout.ResumeLayout(false);
            this.extractStringsWithSpecificFormatTableLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private RadioButton radioButtonExtractSpecific;
        private RadioButton radioButtonExtractAll;
        private GroupBox rootGroupBox;
        private TableLayoutPanel rootTableLayout;
        private GroupBox yamlPathsGroupBox;
        private TableLayoutPanel yamlPathTableLayout;
        private ListView listViewYamlTokens;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button addButton;
        private Button editButton;
        private Button removeButton;
        private Button moveUpButton;
        private Button moveDownButton;
        private TableLayoutPanel extractStringsWithSpecificFormatTableLayout;
        private CheckBox extractNullCheckBox;
        private CheckBox extractNumbersCheckBox;
        private Label label1;
        private CheckBox extractBooleansCheckBox;
        }
}
