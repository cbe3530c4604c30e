namespace Filters.UI.Xml2.Preview
{
	partial class PreviewOptionsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewOptionsControl));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._descriptionLabel = new System.Windows.Forms.Label();
			this._selectTransformButton = new System.Windows.Forms.Button();
			this._stylesheetTransformLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this._clearTransformButton = new System.Windows.Forms.Button();
			this._addAdditionalFileButton = new System.Windows.Forms.Button();
			this._removeAllAdditionalFilesButton = new System.Windows.Forms.Button();
			this._baseTransform_textBox = new System.Windows.Forms.TextBox();
			this._additionalFiles_dataGridView = new System.Windows.Forms.DataGridView();
			this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RelativePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this._removeAdditionalFilesButton = new System.Windows.Forms.Button();
			this._addAdditionalFolderButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._additionalFiles_dataGridView)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this._descriptionLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._selectTransformButton, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this._stylesheetTransformLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this._clearTransformButton, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this._addAdditionalFileButton, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this._removeAllAdditionalFilesButton, 1, 9);
			this.tableLayoutPanel1.Controls.Add(this._baseTransform_textBox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this._additionalFiles_dataGridView, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this._removeAdditionalFilesButton, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this._addAdditionalFolderButton, 1, 7);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// _descriptionLabel
			// 
			resources.ApplyResources(this._descriptionLabel, "_descriptionLabel");
			this.tableLayoutPanel1.SetColumnSpan(this._descriptionLabel, 2);
			this._descriptionLabel.Name = "_descriptionLabel";
			// 
			// _selectTransformButton
			// 
			resources.ApplyResources(this._selectTransformButton, "_selectTransformButton");
			this._selectTransformButton.Name = "_selectTransformButton";
			this._selectTransformButton.UseVisualStyleBackColor = true;
			this._selectTransformButton.Click += new System.EventHandler(this._selectTransformButton_Click);
			// 
			// _stylesheetTransformLabel
			// 
			resources.ApplyResources(this._stylesheetTransformLabel, "_stylesheetTransformLabel");
			this.tableLayoutPanel1.SetColumnSpan(this._stylesheetTransformLabel, 2);
			this._stylesheetTransformLabel.Name = "_stylesheetTransformLabel";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.tableLayoutPanel1.SetColumnSpan(this.label3, 2);
			this.label3.Name = "label3";
			// 
			// _clearTransformButton
			// 
			resources.ApplyResources(this._clearTransformButton, "_clearTransformButton");
			this._clearTransformButton.Name = "_clearTransformButton";
			this._clearTransformButton.UseVisualStyleBackColor = true;
			this._clearTransformButton.Click += new System.EventHandler(this._clearTransformButton_Click);
			// 
			// _addAdditionalFileButton
			// 
			resources.ApplyResources(this._addAdditionalFileButton, "_addAdditionalFileButton");
			this._addAdditionalFileButton.Name = "_addAdditionalFileButton";
			this._addAdditionalFileButton.UseVisualStyleBackColor = true;
			this._addAdditionalFileButton.Click += new System.EventHandler(this._addAdditionalFileButton_Click);
			// 
			// _removeAllAdditionalFilesButton
			// 
			resources.ApplyResources(this._removeAllAdditionalFilesButton, "_removeAllAdditionalFilesButton");
			this._removeAllAdditionalFilesButton.Name = "_removeAllAdditionalFilesButton";
			this._removeAllAdditionalFilesButton.UseVisualStyleBackColor = true;
			this._removeAllAdditionalFilesButton.Click += new System.EventHandler(this._removeAllAdditionalFilesButton_Click);
			// 
			// _baseTransform_textBox
			// 
			resources.ApplyResources(this._baseTransform_textBox, "_baseTransform_textBox");
			this._baseTransform_textBox.Name = "_baseTransform_textBox";
			this._baseTransform_textBox.ReadOnly = true;
			// 
			// _additionalFiles_dataGridView
			// 
			this._additionalFiles_dataGridView.AllowUserToAddRows = false;
			this._additionalFiles_dataGridView.AllowUserToDeleteRows = false;
			this._additionalFiles_dataGridView.AllowUserToResizeRows = false;
			resources.ApplyResources(this._additionalFiles_dataGridView, "_additionalFiles_dataGridView");
			this._additionalFiles_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this._additionalFiles_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FileName,
            this.RelativePath});
			this._additionalFiles_dataGridView.MultiSelect = false;
			this._additionalFiles_dataGridView.Name = "_additionalFiles_dataGridView";
			this.tableLayoutPanel1.SetRowSpan(this._additionalFiles_dataGridView, 6);
			this._additionalFiles_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._additionalFiles_dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this._additionalFiles_dataGridView_CellEndEdit);
			// 
			// FileName
			// 
			this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.FileName, "FileName");
			this.FileName.Name = "FileName";
			this.FileName.ReadOnly = true;
			// 
			// RelativePath
			// 
			this.RelativePath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.RelativePath, "RelativePath");
			this.RelativePath.Name = "RelativePath";
			// 
			// _removeAdditionalFilesButton
			// 
			resources.ApplyResources(this._removeAdditionalFilesButton, "_removeAdditionalFilesButton");
			this._removeAdditionalFilesButton.Name = "_removeAdditionalFilesButton";
			this._removeAdditionalFilesButton.UseVisualStyleBackColor = true;
			this._removeAdditionalFilesButton.Click += new System.EventHandler(this._removeAdditionalFilesButton_Click);
			// 
			// _addAdditionalFolderButton
			// 
			resources.ApplyResources(this._addAdditionalFolderButton, "_addAdditionalFolderButton");
			this._addAdditionalFolderButton.Name = "_addAdditionalFolderButton";
			this._addAdditionalFolderButton.UseVisualStyleBackColor = true;
			this._addAdditionalFolderButton.Click += new System.EventHandler(this._addAdditionalFolderButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// PreviewOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "PreviewOptionsControl";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._additionalFiles_dataGridView)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label _descriptionLabel;
		private System.Windows.Forms.Button _selectTransformButton;
		private System.Windows.Forms.Button _addAdditionalFileButton;
		private System.Windows.Forms.Button _removeAdditionalFilesButton;
		private System.Windows.Forms.Label _stylesheetTransformLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button _removeAllAdditionalFilesButton;
		private System.Windows.Forms.Button _clearTransformButton;
		private System.Windows.Forms.DataGridView _additionalFiles_dataGridView;
		private System.Windows.Forms.TextBox _baseTransform_textBox;
		private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
		private System.Windows.Forms.DataGridViewTextBoxColumn RelativePath;
		private System.Windows.Forms.Button _addAdditionalFolderButton;

		#endregion
	}
}
