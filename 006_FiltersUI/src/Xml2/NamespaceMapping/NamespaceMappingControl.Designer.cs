namespace Filters.UI.Xml2.NamespaceMapping
{
    partial class NamespaceMappingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NamespaceMappingControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mappedNamespacesGrid = new System.Windows.Forms.DataGridView();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.notAvailableLabel = new System.Windows.Forms.Label();
            this.removeButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mappedNamespacesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.mappedNamespacesGrid, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.descriptionLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.notAvailableLabel, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.removeButton, 1, 2);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // mappedNamespacesGrid
            // 
            this.mappedNamespacesGrid.AllowUserToOrderColumns = true;
            this.mappedNamespacesGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.mappedNamespacesGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.mappedNamespacesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.mappedNamespacesGrid, "mappedNamespacesGrid");
            this.mappedNamespacesGrid.Name = "mappedNamespacesGrid";
            this.mappedNamespacesGrid.RowHeadersVisible = false;
            this.mappedNamespacesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mappedNamespacesGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mappedNamespacesGrid_CellClick);
            this.mappedNamespacesGrid.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.mappedNamespacesGrid_RowValidating);
            this.mappedNamespacesGrid.SelectionChanged += new System.EventHandler(this.mappedNamespacesGrid_SelectionChanged);
            this.mappedNamespacesGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mappedNamespacesGrid_MouseUp);
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.tableLayoutPanel.SetColumnSpan(this.descriptionLabel, 2);
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // notAvailableLabel
            // 
            resources.ApplyResources(this.notAvailableLabel, "notAvailableLabel");
            this.tableLayoutPanel.SetColumnSpan(this.notAvailableLabel, 2);
            this.notAvailableLabel.Name = "notAvailableLabel";
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // NamespaceMappingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "NamespaceMappingControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mappedNamespacesGrid)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.DataGridView mappedNamespacesGrid;
        private System.Windows.Forms.Label notAvailableLabel;
        private System.Windows.Forms.Button removeButton;
    }
}
