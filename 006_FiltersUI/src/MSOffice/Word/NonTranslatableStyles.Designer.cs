namespace Filters.UI.MSOffice.Word
{
    partial class NonTranslatableStyles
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

        #region Component Designer generated code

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
            this.listNonTranslatableStyles = new System.Windows.Forms.DataGridView();
            this.ItemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.groupDocStyles.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listNonTranslatableStyles)).BeginInit();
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
            this.tableLayoutPanel1.Controls.Add(this.listNonTranslatableStyles, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnEditStyle
            // 
            resources.ApplyResources(this.btnEditStyle, "btnEditStyle");
            this.btnEditStyle.Name = "btnEditStyle";
            this.btnEditStyle.Click += new System.EventHandler(this.btnEditStyle_Click);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.descriptionLabel, 2);
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // btnRemoveStyle
            // 
            resources.ApplyResources(this.btnRemoveStyle, "btnRemoveStyle");
            this.btnRemoveStyle.Name = "btnRemoveStyle";
            this.btnRemoveStyle.Click += new System.EventHandler(this.btnRemoveStyle_Click);
            // 
            // btnAddStyle
            // 
            resources.ApplyResources(this.btnAddStyle, "btnAddStyle");
            this.btnAddStyle.Name = "btnAddStyle";
            this.btnAddStyle.Click += new System.EventHandler(this.btnAddStyle_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listNonTranslatableStyles
            // 
            this.listNonTranslatableStyles.AllowUserToAddRows = false;
            this.listNonTranslatableStyles.AllowUserToDeleteRows = false;
            this.listNonTranslatableStyles.AllowUserToResizeColumns = false;
            this.listNonTranslatableStyles.AllowUserToResizeRows = false;
            resources.ApplyResources(this.listNonTranslatableStyles, "listNonTranslatableStyles");
            this.listNonTranslatableStyles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.listNonTranslatableStyles.BackgroundColor = System.Drawing.SystemColors.Control;
            this.listNonTranslatableStyles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listNonTranslatableStyles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemColumn,
            this.TypeColumn});
            this.listNonTranslatableStyles.GridColor = System.Drawing.SystemColors.Control;
            this.listNonTranslatableStyles.MultiSelect = false;
            this.listNonTranslatableStyles.Name = "listNonTranslatableStyles";
            this.listNonTranslatableStyles.ReadOnly = true;
            this.listNonTranslatableStyles.RowHeadersVisible = false;
            this.tableLayoutPanel1.SetRowSpan(this.listNonTranslatableStyles, 3);
            this.listNonTranslatableStyles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listNonTranslatableStyles.ShowCellToolTips = false;
            this.listNonTranslatableStyles.ShowEditingIcon = false;
            this.listNonTranslatableStyles.ShowRowErrors = false;
            // 
            // ItemColumn
            // 
            resources.ApplyResources(this.ItemColumn, "ItemColumn");
            this.ItemColumn.Name = "ItemColumn";
            this.ItemColumn.ReadOnly = true;
            // 
            // TypeColumn
            // 
            resources.ApplyResources(this.TypeColumn, "TypeColumn");
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.ReadOnly = true;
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
            ((System.ComponentModel.ISupportInitialize)(this.listNonTranslatableStyles)).EndInit();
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
        private System.Windows.Forms.DataGridView listNonTranslatableStyles;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn TypeColumn;
    }
}
