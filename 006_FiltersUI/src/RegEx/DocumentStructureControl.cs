/*
 * Edits the ordered list of document structure rules held in a DocumentStructureSettings object;
 * each rule is an opening pattern, a closing pattern and a multiline flag. Assigning Settings
 * fills the ListView with StructureRuleListItem rows. After that, every add, modify, delete or
 * move rewrites the settings' rule list from the rows through UpdateSettings, so row order is rule
 * order. The two text boxes and the checkbox form an edit area: selecting a row copies it there,
 * and Add or Modify copies it back and clears it. Pattern text is checked as a regular expression
 * as it is typed, errors are shown by the ErrorProvider, and EnableButtons keeps the command
 * buttons in step with the selection.
 */
using System;
using System.Windows.Forms;
using Filters.UI.Common;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class DocumentStructureControl : UserControl, IFileTypeSettingsAware<DocumentStructureSettings>
	{
		/// <summary>
		/// Set only through Settings; UpdateControl and UpdateSettings both dereference it, so
		/// settings must be assigned before either runs or any list button is used.
		/// </summary>
		private DocumentStructureSettings _settings;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cb_IsMultiline;
		private System.Windows.Forms.TextBox tb_End;
		private System.Windows.Forms.TextBox tb_Start;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Rows are StructureRuleListItem objects in the start, end and multiline columns;
		/// MultiSelect is off, which the move handlers rely on.
		/// </summary>
		private System.Windows.Forms.ListView alvExternalPatterns;
		private System.Windows.Forms.Button b_Modify;
		private System.Windows.Forms.Button b_Add;
		private System.Windows.Forms.Button b_Delete;
		private System.Windows.Forms.ColumnHeader start;
		private System.Windows.Forms.ColumnHeader end;
		private System.Windows.Forms.ColumnHeader multiline;
		/// <summary>
		/// Shows an error icon beside whichever pattern box fails validation.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Button b_Down;
		private System.Windows.Forms.Button b_Up;

		/// <summary>
		/// Constructor
		/// </summary>
		public DocumentStructureControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Fill controls with the information from the settings object
		/// </summary>
        public void UpdateControl()
        {
            // Clearing first makes repeated calls, such as after a reset or refresh, replace the
            // rows rather than append to them.
            alvExternalPatterns.Items.Clear();
            foreach (StructureRule i in _settings.StructureRules)
            {
                alvExternalPatterns.Items.Add(new StructureRuleListItem(i));
            }
        }

        /// <summary>
        /// Collect information from the controls to the settings object
        /// </summary>
        public void UpdateSettings()
        {
            // Rebuilds the rule list wholesale from the rows, so the settings mirror the
            // ListView's current contents and order; every row must be a StructureRuleListItem or
            // the foreach cast throws.
            _settings.StructureRules.Clear();
            foreach (StructureRuleListItem i in alvExternalPatterns.Items)
            {
                _settings.StructureRules.Add(i.EmbeddStructureRule);
            }
        }

		private void b_Add_Click(object sender, EventArgs e)
		{
			bool exists = false;
            StructureRuleListItem srli = new StructureRuleListItem(new StructureRule(tb_Start.Text, tb_End.Text, cb_IsMultiline.Checked));
			// Duplicates are judged on the opening and closing patterns only, so a row that
			// differs just in the multiline flag still counts as existing.
			foreach (StructureRuleListItem item in alvExternalPatterns.Items)
			{
				// check for equality
				if ( item.OpeningPattern == srli.OpeningPattern
					&& item.ClosingPattern == srli.ClosingPattern )
				{
					exists = true;
					break;
				}				
			}

			if (!exists)
			{
				alvExternalPatterns.Items.Add(srli);
				// Clearing the start box first leaves the end text in place, so Add stays enabled;
				// clearing the end box then finds both boxes empty and disables Add through the
				// TextChanged handlers.
				tb_Start.Text = "";
				tb_End.Text = "";
				cb_IsMultiline.Checked = false;
				b_Modify.Enabled = false;
				this.UpdateSettings();
			}
			else
			{
				// On a duplicate the edit area keeps its text so the user can change it.
				MessageBox.Show(StringResources.FileSnifferItemAlreadyExistsDialogCaption, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		private void alvExternalPatterns_Resize(object sender, EventArgs e)
		{
			// Integer division truncates before scaling: a width of 250 gives 250/100 = 2, times
			// 40 = 80 pixels for each pattern column, not 100.
			alvExternalPatterns.Columns[0].Width = alvExternalPatterns.Width/100*40;
			alvExternalPatterns.Columns[1].Width = alvExternalPatterns.Width/100*40;
			// A width of -2 makes the ListView size this last column to fill the remaining space.
			alvExternalPatterns.Columns[2].Width = -2;
		}

		private void b_Delete_Click(object sender, EventArgs e)
		{
			// With MultiSelect off this loop removes at most one row; the edit area is cleared
			// because it may be showing the deleted row.
			foreach (ListViewItem i in alvExternalPatterns.SelectedItems)
			{
				i.Remove();
				tb_Start.Text = "";
				tb_End.Text = "";
				cb_IsMultiline.Checked = false;
				b_Modify.Enabled = false;
			}
			// Runs even when nothing was selected, which just rewrites the same rules.
			this.UpdateSettings();
		}

		private void b_Modify_Click(object sender, EventArgs e)
		{
			if (alvExternalPatterns.SelectedItems.Count == 0)
				return;
			// The row is edited in place and keeps its position; UpdateSettings below then
			// rebuilds the settings from all rows.
			StructureRuleListItem srli = (StructureRuleListItem) alvExternalPatterns.SelectedItems[0];
			srli.OpeningPattern = tb_Start.Text;
			srli.ClosingPattern = tb_End.Text;
			srli.IsMultiLine = cb_IsMultiline.Checked;
			tb_Start.Text = "";
			tb_End.Text = "";
			cb_IsMultiline.Checked = false;
			b_Modify.Enabled = false;
			this.UpdateSettings();
		}

		private void alvExternalPatterns_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (alvExternalPatterns.SelectedItems.Count != 0)
			{
				// Setting the text boxes fires their TextChanged handlers, so the copied patterns
				// are revalidated and Add is re-enabled when they pass.
				tb_Start.Text = alvExternalPatterns.SelectedItems[0].SubItems[0].Text;
				tb_End.Text = alvExternalPatterns.SelectedItems[0].SubItems[1].Text;
				// The multiline column holds localized text, so it is parsed back with
				// LocalizedToBoolean.
				cb_IsMultiline.Checked = alvExternalPatterns.SelectedItems[0].SubItems[2].Text.LocalizedToBoolean();
			}
			EnableButtons();
		}

		private void tb_Start_TextChanged(object sender, EventArgs e)
		{
			// An empty box is not validated; Add is disabled only when the other box is empty too.
			if (tb_Start.Text.Length == 0)
			{
				if (tb_End.Text.Length == 0)
					b_Add.Enabled = false;
				return;
			}
			try
			{
				// ValidateRegex reports a bad pattern by throwing ArgumentException, which the
				// catch turns into the error icon, red text and a disabled Add.
				RegexPatternValidation.ValidateRegex(tb_Start.Text);
				errorProvider.SetError(tb_Start, "");
				tb_Start.ForeColor = System.Drawing.Color.Black;
				b_Add.Enabled = true;
			}
			catch (ArgumentException ae)
			{
				errorProvider.SetIconAlignment(tb_Start, ErrorIconAlignment.MiddleRight);
				errorProvider.SetIconPadding(tb_Start, -20); // negative number moves icon towards center
				errorProvider.SetError(tb_Start, StringResources.Error_IncorrectRX + "\n" + ae.Message);
				tb_Start.ForeColor = System.Drawing.Color.Red;
				b_Add.Enabled = false;
			}

			// Runs after the regex check so it can override a pass: a start pattern that is valid
			// but contains a line break character is still marked as an error.
			if (!RegexPatternValidation.ValidateAbsenceOfLineBreakCharacter(tb_Start.Text))
			{
				errorProvider.SetIconAlignment(tb_Start, ErrorIconAlignment.MiddleRight);
				errorProvider.SetIconPadding(tb_Start, -20); // negative number moves icon towards center
				errorProvider.SetError(tb_Start, StringResources.Error_IncorrectRX + "\n" + StringResources.Error_StartHasLineBreak);
				tb_Start.ForeColor = System.Drawing.Color.Red;
				b_Add.Enabled = false;
			}
		}

		/// <summary>
		/// Same steps as tb_Start_TextChanged, without the line break check.
		/// </summary>
		private void tb_End_TextChanged(object sender, EventArgs e)
		{
			if (tb_End.Text.Length == 0)
			{
				if (tb_Start.Text.Length == 0)
					b_Add.Enabled = false;
				return;
			}
			try
			{
				RegexPatternValidation.ValidateRegex(tb_End.Text);
				errorProvider.SetError(tb_End, "");
				tb_End.ForeColor = System.Drawing.Color.Black;
				b_Add.Enabled = true;
			}
			catch (ArgumentException ae)
			{
				errorProvider.SetIconAlignment(tb_End, ErrorIconAlignment.MiddleRight);
				errorProvider.SetIconPadding(tb_End, -20); // negative number moves icon towards center
				errorProvider.SetError(tb_End, StringResources.Error_IncorrectRX + "\n" + ae.Message);
				tb_End.ForeColor = System.Drawing.Color.Red;
				b_Add.Enabled = false;
			}
		}

		private void ExternalPatterns_VisibleChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Up and Down start disabled and are enabled only when a move stays in range, which keeps
		/// b_Up_Click and b_Down_Click from indexing past either end.
		/// </summary>
		private void EnableButtons()
		{
			b_Up.Enabled=false;
			b_Down.Enabled=false;
			if (alvExternalPatterns.SelectedItems.Count > 0)
			{
				b_Modify.Enabled = true;
				b_Delete.Enabled = true;
				
				// set UP button state
				if (alvExternalPatterns.SelectedItems[0].Index != 0)
				{
					b_Up.Enabled = true;
				}
				
				// set DOWN button state
				int selection = alvExternalPatterns.SelectedItems.Count;
				int itemsCount = alvExternalPatterns.Items.Count;
				// Down uses the last selected row and is enabled unless that row is the final
				// item; with 4 rows it stays off for index 3.
				if (alvExternalPatterns.SelectedItems[selection-1].Index != itemsCount - 1 )
				{
					b_Down.Enabled = true;
				}
			}
			else
			{
				b_Delete.Enabled = false;
				b_Modify.Enabled = false;
			}
		}

		#region IFileTypeSettingsAware Members

		/// <summary>
		/// Get/Set the settings object which will be presented in the UI
		/// </summary>
		public DocumentStructureSettings Settings
		{
			// Assigning settings immediately refills the list, so the view never keeps rows from a
			// previous settings object.
			set
			{
				_settings = value;
				UpdateControl();
			}
			get {return _settings;}
		}

		#endregion

		/// <summary>
		/// Move up the selected item
		/// </summary>
		private void b_Up_Click(object sender, EventArgs e)
		{
			int selection = alvExternalPatterns.SelectedItems.Count;
			// Swaps the selected row with the one above by moving that neighbour below it. With
			// the selection at index 2, the row at 1 is removed and the selected row's Index
			// becomes 1. The neighbour is then reinserted at 1 + 1 = 2. Index is read after the
			// removal, so the order of these steps matters.
			ListViewItem upperItem = alvExternalPatterns.SelectedItems[0];
			ListViewItem selectedItem = alvExternalPatterns.Items[upperItem.Index - 1];
			alvExternalPatterns.Items.RemoveAt(upperItem.Index - 1);
			alvExternalPatterns.Items.Insert(upperItem.Index + selection, selectedItem);
			this.EnableButtons();
			this.UpdateSettings();
		}

		/// <summary>
		/// Move down the selected item
		/// </summary>
		private void b_Down_Click(object sender, EventArgs e)
		{
			int selection = alvExternalPatterns.SelectedItems.Count;
			// Swaps the selected row with the one below by moving that neighbour above it. With
			// the selection at index 2, the row at 3 is removed and reinserted at the selected
			// row's Index, 2, which pushes the selection to 3.
			ListViewItem lowerItem = alvExternalPatterns.SelectedItems[selection-1];
			// select the lower item
			ListViewItem selectedItem = alvExternalPatterns.Items[lowerItem.Index+selection];
			alvExternalPatterns.Items.RemoveAt(lowerItem.Index + selection);
			alvExternalPatterns.Items.Insert(alvExternalPatterns.SelectedItems[0].Index, selectedItem);
			this.EnableButtons();
			this.UpdateSettings();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container owns the ErrorProvider and is released only on managed
			// disposal.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentStructureControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.b_Down = new System.Windows.Forms.Button();
            this.b_Modify = new System.Windows.Forms.Button();
            this.b_Add = new System.Windows.Forms.Button();
            this.b_Delete = new System.Windows.Forms.Button();
            this.cb_IsMultiline = new System.Windows.Forms.CheckBox();
            this.tb_End = new System.Windows.Forms.TextBox();
            this.tb_Start = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.alvExternalPatterns = new System.Windows.Forms.ListView();
            this.start = new System.Windows.Forms.ColumnHeader();
            this.end = new System.Windows.Forms.ColumnHeader();
            this.multiline = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.b_Up = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.b_Up);
            this.groupBox1.Controls.Add(this.b_Down);
            this.groupBox1.Controls.Add(this.b_Modify);
            this.groupBox1.Controls.Add(this.b_Add);
            this.groupBox1.Controls.Add(this.b_Delete);
            this.groupBox1.Controls.Add(this.cb_IsMultiline);
            this.groupBox1.Controls.Add(this.tb_End);
            this.groupBox1.Controls.Add(this.tb_Start);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.alvExternalPatterns);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // b_Down
            // 
            resources.ApplyResources(this.b_Down, "b_Down");
            this.b_Down.Name = "b_Down";
            this.b_Down.UseVisualStyleBackColor = true;
            this.b_Down.Click += new System.EventHandler(this.b_Down_Click);
            // 
            // b_Modify
            // 
            resources.ApplyResources(this.b_Modify, "b_Modify");
            this.b_Modify.Name = "b_Modify";
            this.b_Modify.UseVisualStyleBackColor = true;
            this.b_Modify.Click += new System.EventHandler(this.b_Modify_Click);
            // 
            // b_Add
            // 
            resources.ApplyResources(this.b_Add, "b_Add");
            this.b_Add.Name = "b_Add";
            this.b_Add.UseVisualStyleBackColor = true;
            this.b_Add.Click += new System.EventHandler(this.b_Add_Click);
            // 
            // b_Delete
            // 
            resources.ApplyResources(this.b_Delete, "b_Delete");
            this.b_Delete.Name = "b_Delete";
            this.b_Delete.UseVisualStyleBackColor = true;
            this.b_Delete.Click += new System.EventHandler(this.b_Delete_Click);
            // 
            // cb_IsMultiline
            // 
            resources.ApplyResources(this.cb_IsMultiline, "cb_IsMultiline");
            this.cb_IsMultiline.Name = "cb_IsMultiline";
            this.cb_IsMultiline.UseVisualStyleBackColor = true;
            // 
            // tb_End
            // 
            resources.ApplyResources(this.tb_End, "tb_End");
            this.tb_End.Name = "tb_End";
            this.tb_End.TextChanged += new System.EventHandler(this.tb_End_TextChanged);
            // 
            // tb_Start
            // 
            resources.ApplyResources(this.tb_Start, "tb_Start");
            this.tb_Start.Name = "tb_Start";
            this.tb_Start.TextChanged += new System.EventHandler(this.tb_Start_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // alvExternalPatterns
            // 
            this.alvExternalPatterns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.start,
            this.end,
            this.multiline});
            resources.ApplyResources(this.alvExternalPatterns, "alvExternalPatterns");
            this.alvExternalPatterns.FullRowSelect = true;
            this.alvExternalPatterns.HideSelection = false;
            this.alvExternalPatterns.MultiSelect = false;
            this.alvExternalPatterns.Name = "alvExternalPatterns";
            this.alvExternalPatterns.UseCompatibleStateImageBehavior = false;
            this.alvExternalPatterns.View = System.Windows.Forms.View.Details;
            this.alvExternalPatterns.SelectedIndexChanged += new System.EventHandler(this.alvExternalPatterns_SelectedIndexChanged);
            this.alvExternalPatterns.Resize += new System.EventHandler(this.alvExternalPatterns_Resize);
            // 
            // start
            // 
            this.start.Tag = "start";
            resources.ApplyResources(this.start, "start");
            // 
            // end
            // 
            this.end.Tag = "end";
            resources.ApplyResources(this.end, "end");
            // 
            // multiline
            // 
            this.multiline.Tag = "multiline";
            resources.ApplyResources(this.multiline, "multiline");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // b_Up
            // 
            resources.ApplyResources(this.b_Up, "b_Up");
            this.b_Up.Name = "b_Up";
            this.b_Up.UseVisualStyleBackColor = true;
            this.b_Up.Click += new System.EventHandler(this.b_Up_Click);
            // 
            // DocumentStructureControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DocumentStructureControl";
            this.VisibleChanged += new System.EventHandler(this.ExternalPatterns_VisibleChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
