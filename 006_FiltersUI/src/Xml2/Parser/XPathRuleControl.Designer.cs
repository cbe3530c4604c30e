namespace Filters.UI.Xml2.Parser
{
    partial class XPathRuleControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XPathRuleControl));
            this.label1 = new System.Windows.Forms.Label();
            this._xPathTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cleanLocalNameButton = new System.Windows.Forms.Button();
            this.addPrefixButton = new System.Windows.Forms.Button();
            this.removePrefixButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _xPathTextBox
            // 
            this._xPathTextBox.AllowDrop = true;
            resources.ApplyResources(this._xPathTextBox, "_xPathTextBox");
            this._xPathTextBox.Name = "_xPathTextBox";
            this._xPathTextBox.TextChanged += new System.EventHandler(this._xPathTextBox_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._xPathTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cleanLocalNameButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.addPrefixButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.removePrefixButton, 4, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cleanLocalNameButton
            // 
            resources.ApplyResources(this.cleanLocalNameButton, "cleanLocalNameButton");
            this.cleanLocalNameButton.Name = "cleanLocalNameButton";
            this.cleanLocalNameButton.UseVisualStyleBackColor = true;
            this.cleanLocalNameButton.Click += new System.EventHandler(this.cleanLocalNameButton_Click);
            // 
            // addPrefixButton
            // 
            resources.ApplyResources(this.addPrefixButton, "addPrefixButton");
            this.addPrefixButton.Name = "addPrefixButton";
            this.addPrefixButton.UseVisualStyleBackColor = true;
            this.addPrefixButton.Click += new System.EventHandler(this.addPrefixButton_Click);
            // 
            // removePrefixButton
            // 
            resources.ApplyResources(this.removePrefixButton, "removePrefixButton");
            this.removePrefixButton.Name = "removePrefixButton";
            this.removePrefixButton.UseVisualStyleBackColor = true;
            this.removePrefixButton.Click += new System.EventHandler(this.removePrefixButton_Click);
            // 
            // XPathRuleControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "XPathRuleControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _xPathTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button cleanLocalNameButton;
        private System.Windows.Forms.Button addPrefixButton;
        private System.Windows.Forms.Button removePrefixButton;
    }
}
