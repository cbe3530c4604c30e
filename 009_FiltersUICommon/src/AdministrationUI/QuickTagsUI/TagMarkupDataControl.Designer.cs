namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
    partial class TagMarkupDataControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagMarkupDataControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._attributesLabel = new System.Windows.Forms.Label();
            this._elementLabel = new System.Windows.Forms.Label();
            this._formattingLabel = new System.Windows.Forms.Label();
            this._fomattingTextBox = new System.Windows.Forms.TextBox();
            this._editFormattingButton = new System.Windows.Forms.Button();
            this._canHideCheckBox = new System.Windows.Forms.CheckBox();
            this._textEquivalentCheckBox = new System.Windows.Forms.CheckBox();
            this._textEquivalentTextBox = new System.Windows.Forms.TextBox();
            this._elementComboBox = new System.Windows.Forms.ComboBox();
            this._attributeGridControl = new Filters.UI.Common.AdministrationUI.QuickTagsUI.AttributeGridControl();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._attributesLabel, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._elementLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._formattingLabel, 0, 5);
            this._tableLayoutPanel.Controls.Add(this._fomattingTextBox, 1, 5);
            this._tableLayoutPanel.Controls.Add(this._editFormattingButton, 3, 5);
            this._tableLayoutPanel.Controls.Add(this._canHideCheckBox, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._textEquivalentCheckBox, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._textEquivalentTextBox, 1, 4);
            this._tableLayoutPanel.Controls.Add(this._elementComboBox, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._attributeGridControl, 0, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _attributesLabel
            // 
            resources.ApplyResources(this._attributesLabel, "_attributesLabel");
            this._attributesLabel.Name = "_attributesLabel";
            // 
            // _elementLabel
            // 
            resources.ApplyResources(this._elementLabel, "_elementLabel");
            this._elementLabel.Name = "_elementLabel";
            // 
            // _formattingLabel
            // 
            resources.ApplyResources(this._formattingLabel, "_formattingLabel");
            this._formattingLabel.Name = "_formattingLabel";
            // 
            // _fomattingTextBox
            // 
            resources.ApplyResources(this._fomattingTextBox, "_fomattingTextBox");
            this._tableLayoutPanel.SetColumnSpan(this._fomattingTextBox, 2);
            this._fomattingTextBox.Name = "_fomattingTextBox";
            this._fomattingTextBox.ReadOnly = true;
            // 
            // _editFormattingButton
            // 
            resources.ApplyResources(this._editFormattingButton, "_editFormattingButton");
            this._editFormattingButton.Name = "_editFormattingButton";
            this._editFormattingButton.UseVisualStyleBackColor = true;
            this._editFormattingButton.Click += new System.EventHandler(this._editFormattingButton_Click);
            // 
            // _canHideCheckBox
            // 
            resources.ApplyResources(this._canHideCheckBox, "_canHideCheckBox");
            this._tableLayoutPanel.SetColumnSpan(this._canHideCheckBox, 4);
            this._canHideCheckBox.Name = "_canHideCheckBox";
            this._canHideCheckBox.UseVisualStyleBackColor = true;
            // 
            // _textEquivalentCheckBox
            // 
            resources.ApplyResources(this._textEquivalentCheckBox, "_textEquivalentCheckBox");
            this._textEquivalentCheckBox.Name = "_textEquivalentCheckBox";
            this._textEquivalentCheckBox.UseVisualStyleBackColor = true;
            // 
            // _textEquivalentTextBox
            // 
            resources.ApplyResources(this._textEquivalentTextBox, "_textEquivalentTextBox");
            this._tableLayoutPanel.SetColumnSpan(this._textEquivalentTextBox, 3);
            this._textEquivalentTextBox.Name = "_textEquivalentTextBox";
            // 
            // _elementComboBox
            // 
            resources.ApplyResources(this._elementComboBox, "_elementComboBox");
            this._tableLayoutPanel.SetColumnSpan(this._elementComboBox, 3);
            this._elementComboBox.FormattingEnabled = true;
            this._elementComboBox.Name = "_elementComboBox";
            // 
            // _attributeGridControl
            // 
            resources.ApplyResources(this._attributeGridControl, "_attributeGridControl");
            this._tableLayoutPanel.SetColumnSpan(this._attributeGridControl, 4);
            this._attributeGridControl.Name = "_attributeGridControl";
            // 
            // TagMarkupDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "TagMarkupDataControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _elementLabel;
        private System.Windows.Forms.Label _formattingLabel;
        private System.Windows.Forms.TextBox _fomattingTextBox;
        private System.Windows.Forms.Button _editFormattingButton;
        private System.Windows.Forms.CheckBox _canHideCheckBox;
        private System.Windows.Forms.CheckBox _textEquivalentCheckBox;
        private System.Windows.Forms.TextBox _textEquivalentTextBox;
        private System.Windows.Forms.ComboBox _elementComboBox;
        private System.Windows.Forms.Label _attributesLabel;
        private AttributeGridControl _attributeGridControl;
    }
}
