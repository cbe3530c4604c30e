/*
 * Dialog for adding or editing one non-translatable style rule, made of a style name and a
 * checkbox that picks an Inline tag instead of Ph. Passing an existing rule prefills both fields.
 * On OK a new rule is built and handed to the AddNonTranslatableStyle callback, and a false result
 * keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;

namespace Filters.UI.MSOffice.Word
{
	public class AddEditNonTranslatableStyleForm : Form
	{
		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableLayoutPanel;
		private TableLayoutPanel tableLayoutPanel2;
		private TextBox tbStyleName;
		private Label label1;
		private CheckBox cbConvertToInlineTag;
		private TableLayoutPanel tableLayoutPanel1;
		private Button btnOk;
		private Button btnCancel;

		/// <summary>
		/// Must be assigned before OK is clicked, because btnOk_Click invokes it with no null
		/// check.
		/// </summary>
		public Func<NonTranslatableStyleMappingRule, bool> AddNonTranslatableStyle { get; set; }

		public AddEditNonTranslatableStyleForm(NonTranslatableStyleMappingRule oldStyleMappingRule = null)
		{
			InitializeComponent();
			if (oldStyleMappingRule == null)
				return;
			ConfigureWindowForEdit(oldStyleMappingRule);
		}

		private void ConfigureWindowForEdit(NonTranslatableStyleMappingRule oldStyleMappingRule)
		{
			tbStyleName.Text = oldStyleMappingRule.StyleName;
			// Any TagProperty other than Inline leaves the box unchecked, so saving turns it into
			// Ph.
			cbConvertToInlineTag.Checked = oldStyleMappingRule.TagProperty == TagProperty.Inline;
		}

		private void tbStyleName_TextChanged(object sender, EventArgs e)
		{
			var tb = sender as TextBox;
			if (tb == null)
				return;
			// Whitespace-only input such as "  " keeps OK disabled, but the untrimmed text is what
			// goes into the rule.
			btnOk.Enabled = tb.Text.Trim().Length > 0;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
		    var ruleToBeAdded = new NonTranslatableStyleMappingRule(tbStyleName.Text, 
                cbConvertToInlineTag.Checked ? TagProperty.Inline : TagProperty.Ph);
		    var addStyleResult = AddNonTranslatableStyle(ruleToBeAdded);
		    // btnOk carries DialogResult.OK, so the form would close; resetting to None cancels
		    // that close and leaves the entries for correction.
		    if (!addStyleResult)
		        this.DialogResult = DialogResult.None;
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditNonTranslatableStyleForm));
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tbStyleName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbConvertToInlineTag = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tableLayoutPanel.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 1);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.tbStyleName, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.cbConvertToInlineTag, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// tbStyleName
			// 
			resources.ApplyResources(this.tbStyleName, "tbStyleName");
			this.tbStyleName.Name = "tbStyleName";
			this.tbStyleName.TextChanged += new System.EventHandler(this.tbStyleName_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cbConvertToInlineTag
			// 
			resources.ApplyResources(this.cbConvertToInlineTag, "cbConvertToInlineTag");
			this.tableLayoutPanel2.SetColumnSpan(this.cbConvertToInlineTag, 2);
			this.cbConvertToInlineTag.Name = "cbConvertToInlineTag";
			this.cbConvertToInlineTag.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// AddEditNonTranslatableStyleForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "AddEditNonTranslatableStyleForm";
			this.ShowIcon = false;
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
