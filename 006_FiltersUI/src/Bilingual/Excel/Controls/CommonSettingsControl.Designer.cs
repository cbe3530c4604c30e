namespace Filters.UI.Bilingual.Excel.Controls
{
	partial class CommonSettingsControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox existingTranslationsGroupBox;
		private System.Windows.Forms.GroupBox excludeGroupBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.GroupBox columnsGroupBox;
		private System.Windows.Forms.TableLayoutPanel columnsTableLayoutPanel;
		private System.Windows.Forms.Label translationColumnLabel;
		private System.Windows.Forms.Label sourceColumnLabel;
		private System.Windows.Forms.TextBox sourceTextBox;
		private System.Windows.Forms.TextBox translationTextBox;
		private System.Windows.Forms.CheckBox firstColHeadCheckBox;
		private System.Windows.Forms.TableLayoutPanel existingTransTableLayoutPanel;
		private System.Windows.Forms.CheckBox lockExistingTransCheckBox;
		private System.Windows.Forms.CheckBox confirmExistingTransCheckBox;
		private System.Windows.Forms.GroupBox contextGroupBox;
		private System.Windows.Forms.ListBox contextInformationListBox;
		private System.Windows.Forms.Label contextInformationDescriptionTable;
		private System.Windows.Forms.Button deleteContextButton;
		private System.Windows.Forms.Button addContextButton;
		private System.Windows.Forms.GroupBox commentGroupBox;
		private System.Windows.Forms.TableLayoutPanel CommentsButtonsTableLayoutPanel;
		private System.Windows.Forms.Button addCommentButton;
		private System.Windows.Forms.Button deleteCommentButton;
		private System.Windows.Forms.TableLayoutPanel commentsTableLayoutPanel;
		private System.Windows.Forms.ListBox commentsInformationListBox;
		private System.Windows.Forms.Label commentLabel;
		private System.Windows.Forms.TableLayoutPanel ContextButtonsTableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel contextTableLayoutPanel;
		private System.Windows.Forms.TableLayoutPanel excludeTableLayoutPanel;
		private System.Windows.Forms.CheckBox translationContentCheckBox;
		private System.Windows.Forms.ErrorProvider sourceErrorProvider;
		private System.Windows.Forms.ErrorProvider translationErrorProvider;
		private System.Windows.Forms.ErrorProvider lengthLimitationErrorProvider;
		private System.Windows.Forms.CheckBox cellsWithFormattedNumbersCheckBox;
		private System.Windows.Forms.Label targetColumnCommentsLabel;
		private System.Windows.Forms.ErrorProvider targetColumnForCommentsErrorProvider;
		private System.Windows.Forms.Label lengthLimitationLabel;
		private System.Windows.Forms.TextBox lengthLimitationTextBox;
		private System.Windows.Forms.TextBox targetColumnForCommentsTextBox;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonSettingsControl));
			this.existingTranslationsGroupBox = new System.Windows.Forms.GroupBox();
			this.existingTransTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lockExistingTransCheckBox = new System.Windows.Forms.CheckBox();
			this.confirmExistingTransCheckBox = new System.Windows.Forms.CheckBox();
			this.excludeGroupBox = new System.Windows.Forms.GroupBox();
			this.excludeTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.firstColHeadCheckBox = new System.Windows.Forms.CheckBox();
			this.translationContentCheckBox = new System.Windows.Forms.CheckBox();
			this.cellsWithFormattedNumbersCheckBox = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.columnsGroupBox = new System.Windows.Forms.GroupBox();
			this.columnsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.translationColumnLabel = new System.Windows.Forms.Label();
			this.sourceColumnLabel = new System.Windows.Forms.Label();
			this.sourceTextBox = new System.Windows.Forms.TextBox();
			this.translationTextBox = new System.Windows.Forms.TextBox();
			this.lengthLimitationLabel = new System.Windows.Forms.Label();
			this.lengthLimitationTextBox = new System.Windows.Forms.TextBox();
			this.contextGroupBox = new System.Windows.Forms.GroupBox();
			this.contextTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.contextInformationListBox = new System.Windows.Forms.ListBox();
			this.ContextButtonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.addContextButton = new System.Windows.Forms.Button();
			this.deleteContextButton = new System.Windows.Forms.Button();
			this.contextInformationDescriptionTable = new System.Windows.Forms.Label();
			this.commentGroupBox = new System.Windows.Forms.GroupBox();
			this.commentsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.commentsInformationListBox = new System.Windows.Forms.ListBox();
			this.targetColumnCommentsLabel = new System.Windows.Forms.Label();
			this.CommentsButtonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.addCommentButton = new System.Windows.Forms.Button();
			this.deleteCommentButton = new System.Windows.Forms.Button();
			this.targetColumnForCommentsTextBox = new System.Windows.Forms.TextBox();
			this.commentLabel = new System.Windows.Forms.Label();
			this.sourceErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.translationErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lengthLimitationErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.targetColumnForCommentsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.existingTranslationsGroupBox.SuspendLayout();
			this.existingTransTableLayoutPanel.SuspendLayout();
			this.excludeGroupBox.SuspendLayout();
			this.excludeTableLayoutPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.columnsGroupBox.SuspendLayout();
			this.columnsTableLayoutPanel.SuspendLayout();
			this.contextGroupBox.SuspendLayout();
			this.contextTableLayoutPanel.SuspendLayout();
			this.ContextButtonsTableLayoutPanel.SuspendLayout();
			this.commentGroupBox.SuspendLayout();
			this.commentsTableLayoutPanel.SuspendLayout();
			this.CommentsButtonsTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sourceErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.translationErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lengthLimitationErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.targetColumnForCommentsErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// existingTranslationsGroupBox
			// 
			resources.ApplyResources(this.existingTranslationsGroupBox, "existingTranslationsGroupBox");
			this.tableLayoutPanel1.SetColumnSpan(this.existingTranslationsGroupBox, 2);
			this.existingTranslationsGroupBox.Controls.Add(this.existingTransTableLayoutPanel);
			this.existingTranslationsGroupBox.ForeColor = System.Drawing.SystemColors.Highlight;
			this.existingTranslationsGroupBox.Name = "existingTranslationsGroupBox";
			this.existingTranslationsGroupBox.TabStop = false;
			// 
			// existingTransTableLayoutPanel
			// 
			resources.ApplyResources(this.existingTransTableLayoutPanel, "existingTransTableLayoutPanel");
			this.existingTransTableLayoutPanel.Controls.Add(this.lockExistingTransCheckBox, 0, 1);
			this.existingTransTableLayoutPanel.Controls.Add(this.confirmExistingTransCheckBox, 0, 0);
			this.existingTransTableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.existingTransTableLayoutPanel.Name = "existingTransTableLayoutPanel";
			// 
			// lockExistingTransCheckBox
			// 
			resources.ApplyResources(this.lockExistingTransCheckBox, "lockExistingTransCheckBox");
			this.lockExistingTransCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lockExistingTransCheckBox.Name = "lockExistingTransCheckBox";
			this.lockExistingTransCheckBox.UseVisualStyleBackColor = true;
			// 
			// confirmExistingTransCheckBox
			// 
			resources.ApplyResources(this.confirmExistingTransCheckBox, "confirmExistingTransCheckBox");
			this.confirmExistingTransCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.confirmExistingTransCheckBox.Name = "confirmExistingTransCheckBox";
			this.confirmExistingTransCheckBox.UseVisualStyleBackColor = true;
			this.confirmExistingTransCheckBox.CheckedChanged += new System.EventHandler(this.confirmExistingTransCheckBox_CheckedChanged);
			// 
			// excludeGroupBox
			// 
			resources.ApplyResources(this.excludeGroupBox, "excludeGroupBox");
			this.tableLayoutPanel1.SetColumnSpan(this.excludeGroupBox, 2);
			this.excludeGroupBox.Controls.Add(this.excludeTableLayoutPanel);
			this.excludeGroupBox.ForeColor = System.Drawing.SystemColors.Highlight;
			this.excludeGroupBox.Name = "excludeGroupBox";
			this.excludeGroupBox.TabStop = false;
			// 
			// excludeTableLayoutPanel
			// 
			resources.ApplyResources(this.excludeTableLayoutPanel, "excludeTableLayoutPanel");
			this.excludeTableLayoutPanel.Controls.Add(this.firstColHeadCheckBox, 0, 0);
			this.excludeTableLayoutPanel.Controls.Add(this.translationContentCheckBox, 0, 1);
			this.excludeTableLayoutPanel.Controls.Add(this.cellsWithFormattedNumbersCheckBox, 0, 2);
			this.excludeTableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.excludeTableLayoutPanel.Name = "excludeTableLayoutPanel";
			// 
			// firstColHeadCheckBox
			// 
			resources.ApplyResources(this.firstColHeadCheckBox, "firstColHeadCheckBox");
			this.firstColHeadCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.firstColHeadCheckBox.Name = "firstColHeadCheckBox";
			this.firstColHeadCheckBox.UseVisualStyleBackColor = true;
			this.firstColHeadCheckBox.CheckedChanged += new System.EventHandler(this.firstColHeadCheckBox_CheckedChanged);
			// 
			// translationContentCheckBox
			// 
			resources.ApplyResources(this.translationContentCheckBox, "translationContentCheckBox");
			this.translationContentCheckBox.Name = "translationContentCheckBox";
			this.translationContentCheckBox.UseVisualStyleBackColor = true;
			this.translationContentCheckBox.CheckedChanged += new System.EventHandler(this.translationContentCheckBox_CheckedChanged);
			// 
			// cellsWithFormattedNumbersCheckBox
			// 
			resources.ApplyResources(this.cellsWithFormattedNumbersCheckBox, "cellsWithFormattedNumbersCheckBox");
			this.cellsWithFormattedNumbersCheckBox.Name = "cellsWithFormattedNumbersCheckBox";
			this.cellsWithFormattedNumbersCheckBox.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.excludeGroupBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.columnsGroupBox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.existingTranslationsGroupBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.contextGroupBox, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.commentGroupBox, 1, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// columnsGroupBox
			// 
			resources.ApplyResources(this.columnsGroupBox, "columnsGroupBox");
			this.tableLayoutPanel1.SetColumnSpan(this.columnsGroupBox, 2);
			this.columnsGroupBox.Controls.Add(this.columnsTableLayoutPanel);
			this.columnsGroupBox.ForeColor = System.Drawing.SystemColors.Highlight;
			this.columnsGroupBox.Name = "columnsGroupBox";
			this.columnsGroupBox.TabStop = false;
			// 
			// columnsTableLayoutPanel
			// 
			resources.ApplyResources(this.columnsTableLayoutPanel, "columnsTableLayoutPanel");
			this.columnsTableLayoutPanel.Controls.Add(this.translationColumnLabel, 0, 1);
			this.columnsTableLayoutPanel.Controls.Add(this.sourceColumnLabel, 0, 0);
			this.columnsTableLayoutPanel.Controls.Add(this.sourceTextBox, 1, 0);
			this.columnsTableLayoutPanel.Controls.Add(this.translationTextBox, 1, 1);
			this.columnsTableLayoutPanel.Controls.Add(this.lengthLimitationLabel, 0, 2);
			this.columnsTableLayoutPanel.Controls.Add(this.lengthLimitationTextBox, 1, 2);
			this.columnsTableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.columnsTableLayoutPanel.Name = "columnsTableLayoutPanel";
			// 
			// translationColumnLabel
			// 
			resources.ApplyResources(this.translationColumnLabel, "translationColumnLabel");
			this.translationColumnLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.translationColumnLabel.Name = "translationColumnLabel";
			// 
			// sourceColumnLabel
			// 
			resources.ApplyResources(this.sourceColumnLabel, "sourceColumnLabel");
			this.sourceColumnLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.sourceColumnLabel.Name = "sourceColumnLabel";
			// 
			// sourceTextBox
			// 
			resources.ApplyResources(this.sourceTextBox, "sourceTextBox");
			this.sourceTextBox.Name = "sourceTextBox";
			this.sourceTextBox.TextChanged += new System.EventHandler(this.sourceTextBox_TextChanged);
			// 
			// translationTextBox
			// 
			resources.ApplyResources(this.translationTextBox, "translationTextBox");
			this.translationTextBox.Name = "translationTextBox";
			this.translationTextBox.TextChanged += new System.EventHandler(this.translationTextBox_TextChanged);
			// 
			// lengthLimitationLabel
			// 
			resources.ApplyResources(this.lengthLimitationLabel, "lengthLimitationLabel");
			this.lengthLimitationLabel.Name = "lengthLimitationLabel";
			// 
			// lengthLimitationTextBox
			// 
			resources.ApplyResources(this.lengthLimitationTextBox, "lengthLimitationTextBox");
			this.lengthLimitationTextBox.Name = "lengthLimitationTextBox";
			this.lengthLimitationTextBox.TextChanged += new System.EventHandler(this.lengthLimitationTextBox_TextChanged);
			// 
			// contextGroupBox
			// 
			resources.ApplyResources(this.contextGroupBox, "contextGroupBox");
			this.contextGroupBox.Controls.Add(this.contextTableLayoutPanel);
			this.contextGroupBox.Enabled = this.firstColHeadCheckBox.Checked;
			this.contextGroupBox.ForeColor = System.Drawing.SystemColors.Highlight;
			this.contextGroupBox.Name = "contextGroupBox";
			this.contextGroupBox.TabStop = false;
			// 
			// contextTableLayoutPanel
			// 
			resources.ApplyResources(this.contextTableLayoutPanel, "contextTableLayoutPanel");
			this.contextTableLayoutPanel.Controls.Add(this.contextInformationListBox, 0, 1);
			this.contextTableLayoutPanel.Controls.Add(this.ContextButtonsTableLayoutPanel, 1, 1);
			this.contextTableLayoutPanel.Controls.Add(this.contextInformationDescriptionTable, 0, 0);
			this.contextTableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.contextTableLayoutPanel.Name = "contextTableLayoutPanel";
			// 
			// contextInformationListBox
			// 
			resources.ApplyResources(this.contextInformationListBox, "contextInformationListBox");
			this.contextInformationListBox.Name = "contextInformationListBox";
			this.contextInformationListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.contextInformationListBox.SelectedIndexChanged += new System.EventHandler(this.contextInformationListBox_SelectedIndexChanged);
			// 
			// ContextButtonsTableLayoutPanel
			// 
			resources.ApplyResources(this.ContextButtonsTableLayoutPanel, "ContextButtonsTableLayoutPanel");
			this.ContextButtonsTableLayoutPanel.Controls.Add(this.addContextButton, 0, 0);
			this.ContextButtonsTableLayoutPanel.Controls.Add(this.deleteContextButton, 0, 1);
			this.ContextButtonsTableLayoutPanel.Name = "ContextButtonsTableLayoutPanel";
			// 
			// addContextButton
			// 
			resources.ApplyResources(this.addContextButton, "addContextButton");
			this.addContextButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.addContextButton.Name = "addContextButton";
			this.addContextButton.UseVisualStyleBackColor = true;
			this.addContextButton.Click += new System.EventHandler(this.addContextButton_Click);
			// 
			// deleteContextButton
			// 
			resources.ApplyResources(this.deleteContextButton, "deleteContextButton");
			this.deleteContextButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.deleteContextButton.Name = "deleteContextButton";
			this.deleteContextButton.UseVisualStyleBackColor = true;
			this.deleteContextButton.Click += new System.EventHandler(this.deleteContextButton_Click);
			// 
			// contextInformationDescriptionTable
			// 
			resources.ApplyResources(this.contextInformationDescriptionTable, "contextInformationDescriptionTable");
			this.contextTableLayoutPanel.SetColumnSpan(this.contextInformationDescriptionTable, 2);
			this.contextInformationDescriptionTable.ForeColor = System.Drawing.SystemColors.ControlText;
			this.contextInformationDescriptionTable.Name = "contextInformationDescriptionTable";
			// 
			// commentGroupBox
			// 
			resources.ApplyResources(this.commentGroupBox, "commentGroupBox");
			this.commentGroupBox.Controls.Add(this.commentsTableLayoutPanel);
			this.commentGroupBox.ForeColor = System.Drawing.SystemColors.Highlight;
			this.commentGroupBox.Name = "commentGroupBox";
			this.commentGroupBox.TabStop = false;
			// 
			// commentsTableLayoutPanel
			// 
			resources.ApplyResources(this.commentsTableLayoutPanel, "commentsTableLayoutPanel");
			this.commentsTableLayoutPanel.Controls.Add(this.commentsInformationListBox, 0, 1);
			this.commentsTableLayoutPanel.Controls.Add(this.targetColumnCommentsLabel, 0, 2);
			this.commentsTableLayoutPanel.Controls.Add(this.CommentsButtonsTableLayoutPanel, 1, 1);
			this.commentsTableLayoutPanel.Controls.Add(this.targetColumnForCommentsTextBox, 1, 2);
			this.commentsTableLayoutPanel.Controls.Add(this.commentLabel, 0, 0);
			this.commentsTableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.commentsTableLayoutPanel.Name = "commentsTableLayoutPanel";
			// 
			// commentsInformationListBox
			// 
			resources.ApplyResources(this.commentsInformationListBox, "commentsInformationListBox");
			this.commentsInformationListBox.Name = "commentsInformationListBox";
			this.commentsInformationListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.commentsInformationListBox.SelectedIndexChanged += new System.EventHandler(this.commentsInformationListBox_SelectedIndexChanged);
			// 
			// targetColumnCommentsLabel
			// 
			resources.ApplyResources(this.targetColumnCommentsLabel, "targetColumnCommentsLabel");
			this.targetColumnCommentsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.targetColumnCommentsLabel.Name = "targetColumnCommentsLabel";
			// 
			// CommentsButtonsTableLayoutPanel
			// 
			resources.ApplyResources(this.CommentsButtonsTableLayoutPanel, "CommentsButtonsTableLayoutPanel");
			this.CommentsButtonsTableLayoutPanel.Controls.Add(this.addCommentButton, 0, 0);
			this.CommentsButtonsTableLayoutPanel.Controls.Add(this.deleteCommentButton, 0, 1);
			this.CommentsButtonsTableLayoutPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CommentsButtonsTableLayoutPanel.Name = "CommentsButtonsTableLayoutPanel";
			// 
			// addCommentButton
			// 
			resources.ApplyResources(this.addCommentButton, "addCommentButton");
			this.addCommentButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.addCommentButton.Name = "addCommentButton";
			this.addCommentButton.UseVisualStyleBackColor = true;
			this.addCommentButton.Click += new System.EventHandler(this.addCommentButton_Click);
			// 
			// deleteCommentButton
			// 
			resources.ApplyResources(this.deleteCommentButton, "deleteCommentButton");
			this.deleteCommentButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.deleteCommentButton.Name = "deleteCommentButton";
			this.deleteCommentButton.UseVisualStyleBackColor = true;
			this.deleteCommentButton.Click += new System.EventHandler(this.deleteCommentButton_Click);
			// 
			// targetColumnForCommentsTextBox
			// 
			resources.ApplyResources(this.targetColumnForCommentsTextBox, "targetColumnForCommentsTextBox");
			this.targetColumnForCommentsTextBox.Name = "targetColumnForCommentsTextBox";
			this.targetColumnForCommentsTextBox.TextChanged += new System.EventHandler(this.targetColumnForCommentsTextBox_TextChanged);
			// 
			// commentLabel
			// 
			resources.ApplyResources(this.commentLabel, "commentLabel");
			this.commentsTableLayoutPanel.SetColumnSpan(this.commentLabel, 2);
			this.commentLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.commentLabel.Name = "commentLabel";
			// 
			// sourceErrorProvider
			// 
			this.sourceErrorProvider.ContainerControl = this;
			// 
			// translationErrorProvider
			// 
			this.translationErrorProvider.ContainerControl = this;
			// 
			// lengthLimitationErrorProvider
			// 
			this.lengthLimitationErrorProvider.ContainerControl = this;
			// 
			// targetColumnForCommentsErrorProvider
			// 
			this.targetColumnForCommentsErrorProvider.ContainerControl = this;
			// 
			// CommonSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "CommonSettingsControl";
			this.existingTranslationsGroupBox.ResumeLayout(false);
			this.existingTranslationsGroupBox.PerformLayout();
			this.existingTransTableLayoutPanel.ResumeLayout(false);
			this.existingTransTableLayoutPanel.PerformLayout();
			this.excludeGroupBox.ResumeLayout(false);
			this.excludeGroupBox.PerformLayout();
			this.excludeTableLayoutPanel.ResumeLayout(false);
			this.excludeTableLayoutPanel.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.columnsGroupBox.ResumeLayout(false);
			this.columnsGroupBox.PerformLayout();
			this.columnsTableLayoutPanel.ResumeLayout(false);
			this.columnsTableLayoutPanel.PerformLayout();
			this.contextGroupBox.ResumeLayout(false);
			this.contextTableLayoutPanel.ResumeLayout(false);
			this.contextTableLayoutPanel.PerformLayout();
			this.ContextButtonsTableLayoutPanel.ResumeLayout(false);
			this.ContextButtonsTableLayoutPanel.PerformLayout();
			this.commentGroupBox.ResumeLayout(false);
			this.commentsTableLayoutPanel.ResumeLayout(false);
			this.commentsTableLayoutPanel.PerformLayout();
			this.CommentsButtonsTableLayoutPanel.ResumeLayout(false);
			this.CommentsButtonsTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sourceErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.translationErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lengthLimitationErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.targetColumnForCommentsErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
