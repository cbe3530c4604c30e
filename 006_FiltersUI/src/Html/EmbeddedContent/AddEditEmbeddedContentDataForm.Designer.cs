namespace Filters.UI.Html.EmbeddedContent
{
    partial class AddEditEmbeddedContentDataForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditEmbeddedContentDataForm));
            this.gridPanel = new System.Windows.Forms.TableLayoutPanel();
            this.xPathGrid = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxParserRuleSelector = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEmbeddedProcessor = new Filters.UI.Common.AdministrationUI.EmbeddedProcessorIdComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.gridPanel.SuspendLayout();
            this.xPathGrid.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridPanel
            // 
            resources.ApplyResources(this.gridPanel, "gridPanel");
            this.gridPanel.Controls.Add(this.xPathGrid, 0, 0);
            this.gridPanel.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.gridPanel.Name = "gridPanel";
            // 
            // xPathGrid
            // 
            resources.ApplyResources(this.xPathGrid, "xPathGrid");
            this.xPathGrid.Controls.Add(this.comboBoxParserRuleSelector, 1, 0);
            this.xPathGrid.Controls.Add(this.label2, 0, 1);
            this.xPathGrid.Controls.Add(this.label1, 0, 0);
            this.xPathGrid.Controls.Add(this.comboBoxEmbeddedProcessor, 1, 1);
            this.xPathGrid.Name = "xPathGrid";
            // 
            // comboBoxParserRuleSelector
            // 
            resources.ApplyResources(this.comboBoxParserRuleSelector, "comboBoxParserRuleSelector");
            this.comboBoxParserRuleSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParserRuleSelector.FormattingEnabled = true;
            this.comboBoxParserRuleSelector.Name = "comboBoxParserRuleSelector";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxEmbeddedProcessor
            // 
            resources.ApplyResources(this.comboBoxEmbeddedProcessor, "comboBoxEmbeddedProcessor");
            this.comboBoxEmbeddedProcessor.FormattingEnabled = true;
            this.comboBoxEmbeddedProcessor.Name = "comboBoxEmbeddedProcessor";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.buttonOK, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // AddEditEmbeddedContentDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPanel);
            this.Name = "AddEditEmbeddedContentDataForm";
            this.ShowIcon = false;
            this.gridPanel.ResumeLayout(false);
            this.xPathGrid.ResumeLayout(false);
            this.xPathGrid.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel gridPanel;
        private System.Windows.Forms.TableLayoutPanel xPathGrid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxParserRuleSelector;
        private Filters.UI.Common.AdministrationUI.EmbeddedProcessorIdComboBox comboBoxEmbeddedProcessor;
    }
}
