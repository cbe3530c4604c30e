namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
    partial class TextMarkupDataControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextMarkupDataControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this._endTextLabel = new System.Windows.Forms.Label();
            this._endTextBox = new System.Windows.Forms.TextBox();
            this._startTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._endTextLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._endTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._startTextBox, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _endTextLabel
            // 
            resources.ApplyResources(this._endTextLabel, "_endTextLabel");
            this._endTextLabel.Name = "_endTextLabel";
            // 
            // _endTextBox
            // 
            resources.ApplyResources(this._endTextBox, "_endTextBox");
            this._endTextBox.Name = "_endTextBox";
            // 
            // _startTextBox
            // 
            resources.ApplyResources(this._startTextBox, "_startTextBox");
            this._startTextBox.Name = "_startTextBox";
            // 
            // TextMarkupDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TextMarkupDataControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _endTextLabel;
        private System.Windows.Forms.TextBox _startTextBox;
        private System.Windows.Forms.TextBox _endTextBox;
    }
}
