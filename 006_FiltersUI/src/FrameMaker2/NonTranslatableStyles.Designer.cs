namespace Filters.UI.FrameMaker2
{
    partial class NonTranslatableStyles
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonTranslatableStyles));
            this.groupDocStyles = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnEditStyle = new System.Windows.Forms.Button();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.btnRemoveStyle = new System.Windows.Forms.Button();
            this.btnAddStyle = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listStyles = new System.Windows.Forms.ListBox();
            this.groupDocStyles.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDocStyles
            // 
            this.groupDocStyles.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupDocStyles, "groupDocStyles");
            this.groupDocStyles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupDocStyles.Name = "groupDocStyles";
            this.groupDocStyles.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnEditStyle, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.descriptionLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemoveStyle, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnAddStyle, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.listStyles, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this.btnEditStyle, "btnEditStyle");
            this.btnEditStyle.Name = "btnEditStyle";
            this.btnEditStyle.Click += new System.EventHandler(this.btnEditStyle_Click);
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.descriptionLabel, 2);
            this.descriptionLabel.Name = "descriptionLabel";
            resources.ApplyResources(this.btnRemoveStyle, "btnRemoveStyle");
            this.btnRemoveStyle.Name = "btnRemoveStyle";
            this.btnRemoveStyle.Click += new System.EventHandler(this.btnRemoveStyle_Click);
            resources.ApplyResources(this.btnAddStyle, "btnAddStyle");
            this.btnAddStyle.Name = "btnAddStyle";
            this.btnAddStyle.Click += new System.EventHandler(this.btnAddStyle_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.listStyles, "listStyles");
            this.listStyles.Name = "listStyles";
            this.tableLayoutPanel1.SetRowSpan(this.listStyles, 3);
            this.listStyles.SelectedIndexChanged += new System.EventHandler(this.listStyles_SelectedIndexChanged);
            // 
            // NonTranslatableStyles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDocStyles);
            this.Name = "NonTranslatableStyles";
            this.Load += new System.EventHandler(this.NonTranslatableStyles_Load);
            this.groupDocStyles.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupDocStyles;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddStyle;
        private System.Windows.Forms.Button btnRemoveStyle;
        private System.Windows.Forms.Button btnEditStyle;
        private System.Windows.Forms.ListBox listStyles;

    }
}
