/*
 * Edits the list of inline rules held by an InlineTagsSettings object through a ListView with add,
 * edit, remove and remove-all buttons. Assigning Settings runs UpdateControl, which rebuilds the
 * list from the settings. Each button handler changes the list first and then calls
 * UpdateSettings, which rewrites the settings' rule collection from the list, so the settings
 * follow the list. CheckButtons keeps the button states in step with the selection and the item
 * count; it runs on load, layout and selection change, and after edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	/// <summary>
	/// Control for editing the inline tag rules.
	/// </summary>
	public class InlineTagsControl : UserControl, IFileTypeSettingsAware<InlineTagsSettings>

	{
		/// <summary>
		/// UpdateControl and UpdateSettings use this without a null check, so Settings must be set
		/// before the list is filled or changed.
		/// </summary>
		private InlineTagsSettings _settings;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView lvInlineRules;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button b_AddRule;
		private System.Windows.Forms.Button b_EditRule;
		private System.Windows.Forms.Button b_Remove;
		private System.Windows.Forms.Button b_RemoveAll;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		#region Construction and disposal.

		public InlineTagsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Construction and disposal.


		#region UI methods.

		/// <summary>
		/// Read values from inline pattern emnedded settings and update listview and control UI.
		/// </summary>
		public void UpdateControl()
		{
			lvInlineRules.Items.Clear();
			foreach (InlineRule item in _settings.InlineRules)
			{
				lvInlineRules.Items.Add(new InlineRuleListItem(item));
			}
			CheckButtons();
		}

		/// <summary>
		/// Write values from UI controls to inline pattern embedded settings
		/// </summary>
		public void UpdateSettings()
		{
			// Clears and then re-adds, so the collection ends up with exactly the listed rules in
			// display order; an empty list leaves it empty.
			_settings.InlineRules.Clear();

			foreach (InlineRuleListItem item in lvInlineRules.Items)
			{
				_settings.InlineRules.Add(item.EmbeddInlineRule);
			}
		}

		#endregion UI methods.


		#region UI event handlers.

		private void groupBox1_Resize(object sender, EventArgs e)
		{
			if (lvInlineRules.Columns.Count == 0)
				return;		// Outside of Visual Studio

			// Integer division truncates before the multiply: a 399-pixel list gives 399/100 = 3,
			// times 25 = 75 pixels per column, not 99.
			lvInlineRules.Columns[0].Width = lvInlineRules.Width/100*25;
			lvInlineRules.Columns[1].Width = lvInlineRules.Width/100*25;
			lvInlineRules.Columns[2].Width = lvInlineRules.Width/100*25;
			// In WinForms a width of -2 auto-sizes the column, and as the last column it takes the
			// remaining width.
			lvInlineRules.Columns[3].Width = -2;	// Ensure right alignment for Boolean value
		}

		private void InlinePatterns_Load(object sender, EventArgs e)
		{
			CheckButtons();
		}

		private void b_AddRule_Click(object sender, EventArgs e)
		{
			AddInlineRule dlg = new AddInlineRule(new InlineRule());
			dlg.Text = StringResources.AddInlineRuleDlgTitle_Add;
			// Set when the entered rule duplicates a listed one, which shows the same dialog
			// again; any result but OK leaves it false and ends the loop.
			bool checkPattern = false;
			do
			{
				checkPattern = false;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					foreach (InlineRuleListItem item in lvInlineRules.Items)
					{
						// A rule is a duplicate when its opening and closing definitions equal the
						// text of the first two sub-items of a listed item.
						if (dlg._Item.OpeningDef == item.SubItems[0].Text && 
							dlg._Item.ClosingDef == item.SubItems[1].Text)
						{
							MessageBox.Show(StringResources.FileSnifferItemAlreadyExistsDialogCaption, 
								StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							checkPattern = true;
							break;
						}
					}
					if (!checkPattern)
					{
						lvInlineRules.Items.Add(new InlineRuleListItem(dlg._Item));
						UpdateSettings();
					}
				}
			} while (checkPattern);
			CheckButtons();
		}

		private void b_EditRule_Click(object sender, EventArgs e)
		{
			// This expects one selected item: CheckButtons enables the button only when something
			// is selected, and the list does not allow multi-select.
			AddInlineRule dlg = new AddInlineRule(((InlineRuleListItem)lvInlineRules.SelectedItems[0]).EmbeddInlineRule);
			dlg.Text = StringResources.AddInlineRuleDlgTitle_Edit;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				((InlineRuleListItem)lvInlineRules.SelectedItems[0]).EmbeddInlineRule = dlg._Item;
				lvInlineRules.Refresh();
				UpdateSettings();
			}
		}

		private void b_Remove_Click(object sender, EventArgs e)
		{
			// With multi-select off, this removes at most one item before the settings are
			// rewritten.
			foreach (ListViewItem item in lvInlineRules.SelectedItems)
			{
				item.Remove();
			}
			UpdateSettings();
			CheckButtons();
		}

		private void b_RemoveAll_Click(object sender, EventArgs e)
		{
			lvInlineRules.Items.Clear();
			UpdateSettings();
			CheckButtons();
		}


		#endregion UI event handlers.


		#region Private methods.

		/// <summary>
		/// Enable/disable buttons.
		/// </summary>
		private void CheckButtons()
		{
			if (lvInlineRules.SelectedItems.Count > 0)
			{
				b_EditRule.Enabled = true;
				b_Remove.Enabled = true;
			}
			else
			{
				b_EditRule.Enabled = false;
				b_Remove.Enabled = false;
			}

			if (lvInlineRules.Items.Count == 0)
			{
				b_RemoveAll.Enabled = false;
			}
			else
			{
				b_RemoveAll.Enabled = true;
			}
		}

		#endregion Private methods.

		private void lvInlineRules_SelectedIndexChanged(object sender, EventArgs e)
		{
			CheckButtons();
		}

		private void InlinePatterns_Layout(object sender, LayoutEventArgs e)
		{
			CheckButtons();
		}


		#region IFileTypeSettingsAware Members

		public InlineTagsSettings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				_settings = value;
				UpdateControl();
			}
		}

		#endregion IFileTypeSettingsAware Members

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InlineTagsControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.b_AddRule = new System.Windows.Forms.Button();
			this.b_RemoveAll = new System.Windows.Forms.Button();
			this.b_EditRule = new System.Windows.Forms.Button();
			this.b_Remove = new System.Windows.Forms.Button();
			this.lvInlineRules = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Controls.Add(this.lvInlineRules);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.groupBox1.Resize += new System.EventHandler(this.groupBox1_Resize);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.b_AddRule, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.b_RemoveAll, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.b_EditRule, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.b_Remove, 2, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// b_AddRule
			// 
			resources.ApplyResources(this.b_AddRule, "b_AddRule");
			this.b_AddRule.Name = "b_AddRule";
			this.b_AddRule.UseVisualStyleBackColor = true;
			this.b_AddRule.Click += new System.EventHandler(this.b_AddRule_Click);
			// 
			// b_RemoveAll
			// 
			resources.ApplyResources(this.b_RemoveAll, "b_RemoveAll");
			this.b_RemoveAll.Name = "b_RemoveAll";
			this.b_RemoveAll.UseVisualStyleBackColor = true;
			this.b_RemoveAll.Click += new System.EventHandler(this.b_RemoveAll_Click);
			// 
			// b_EditRule
			// 
			resources.ApplyResources(this.b_EditRule, "b_EditRule");
			this.b_EditRule.Name = "b_EditRule";
			this.b_EditRule.UseVisualStyleBackColor = true;
			this.b_EditRule.Click += new System.EventHandler(this.b_EditRule_Click);
			// 
			// b_Remove
			// 
			resources.ApplyResources(this.b_Remove, "b_Remove");
			this.b_Remove.Name = "b_Remove";
			this.b_Remove.UseVisualStyleBackColor = true;
			this.b_Remove.Click += new System.EventHandler(this.b_Remove_Click);
			// 
			// lvInlineRules
			// 
			resources.ApplyResources(this.lvInlineRules, "lvInlineRules");
			this.lvInlineRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4});
			this.lvInlineRules.FullRowSelect = true;
			this.lvInlineRules.HideSelection = false;
			this.lvInlineRules.MultiSelect = false;
			this.lvInlineRules.Name = "lvInlineRules";
			this.lvInlineRules.UseCompatibleStateImageBehavior = false;
			this.lvInlineRules.View = System.Windows.Forms.View.Details;
			this.lvInlineRules.SelectedIndexChanged += new System.EventHandler(this.lvInlineRules_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// InlineTagsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.MinimumSize = new System.Drawing.Size(387, 289);
			this.Name = "InlinePatterns";
			this.Load += new System.EventHandler(this.InlinePatterns_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.InlinePatterns_Layout);
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
