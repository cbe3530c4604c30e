namespace Filters.UI.Json.EmbeddedContent
{
	partial class JsonEmbeddedContentControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JsonEmbeddedContentControl));
            this.groupBoxEmbeddedContent = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelProcessContextData = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelEmbeddedContent = new System.Windows.Forms.TableLayoutPanel();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.listViewEmbeddedContentProcessors = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.checkBoxProcessContextData = new System.Windows.Forms.CheckBox();
            this.groupBoxEmbeddedContent.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanelProcessContextData.SuspendLayout();
            this.tableLayoutPanelEmbeddedContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxEmbeddedContent
            // 
            resources.ApplyResources(this.groupBoxEmbeddedContent, "groupBoxEmbeddedContent");
            this.groupBoxEmbeddedContent.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxEmbeddedContent.Name = "groupBoxEmbeddedContent";
            this.groupBoxEmbeddedContent.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanelProcessContextData, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanelProcessContextData
            // 
            resources.ApplyResources(this.tableLayoutPanelProcessContextData, "tableLayoutPanelProcessContextData");
            this.tableLayoutPanelProcessContextData.Controls.Add(this.tableLayoutPanelEmbeddedContent, 0, 1);
            this.tableLayoutPanelProcessContextData.Controls.Add(this.checkBoxProcessContextData, 0, 0);
            this.tableLayoutPanelProcessContextData.Name = "tableLayoutPanelProcessContextData";
            // 
            // tableLayoutPanelEmbeddedContent
            // 
            resources.ApplyResources(this.tableLayoutPanelEmbeddedContent, "tableLayoutPanelEmbeddedContent");
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.addButton, 1, 0);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.removeButton, 1, 2);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.editButton, 1, 1);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.moveUpButton, 1, 3);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.moveDownButton, 1, 4);
            this.tableLayoutPanelEmbeddedContent.Controls.Add(this.listViewEmbeddedContentProcessors, 0, 0);
            this.tableLayoutPanelEmbeddedContent.Name = "tableLayoutPanelEmbeddedContent";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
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
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // checkBoxProcessContextData
            // 
            resources.ApplyResources(this.checkBoxProcessContextData, "checkBoxProcessContextData");
            this.checkBoxProcessContextData.Name = "checkBoxProcessContextData";
            this.checkBoxProcessContextData.UseVisualStyleBackColor = true;
            this.checkBoxProcessContextData.CheckedChanged += new System.EventHandler(this.checkBoxProcessContextData_CheckedChanged);
            // 
            // JsonEmbeddedContentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxEmbeddedContent);
            this.Name = "JsonEmbeddedContentControl";
            this.groupBoxEmbeddedContent.ResumeLayout(false);
            this.groupBoxEmbeddedContent.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanelProcessContextData.ResumeLayout(false);
            this.tableLayoutPanelProcessContextData.PerformLayout();
            this.tableLayoutPanelEmbeddedContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxEmbeddedContent;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProcessContextData;
		private System.Windows.Forms.CheckBox checkBoxProcessContextData;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEmbeddedContent;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button editButton;
		private System.Windows.Forms.Button moveUpButton;
		private System.Windows.Forms.Button moveDownButton;
		private System.Windows.Forms.ListView listViewEmbeddedContentProcessors;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
	}
}
