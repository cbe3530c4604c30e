/*
 * Edits Java resource comment and delimiter settings. Two matching groups of text box, list box
 * and buttons keep each list box in step with the settings' Comments or Delimiters list, and a
 * check box mirrors TranslateComments. Assigning Settings stores the object and fills the
 * controls. It must happen before the add, remove or check handlers run, because they write
 * straight into that object. One method recomputes the button states after each text, selection,
 * add or remove change.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.JavaResource;

namespace Filters.UI.Java
{
	public partial class CommentsAndDelimitersControl : System.Windows.Forms.UserControl,
		IFileTypeSettingsAware<CommentsAndDelimitersSettings>
	{
		/// <summary>
		/// Shared with the caller: edits change this object in place.
		/// </summary>
		private CommentsAndDelimitersSettings settings;

		public CommentsAndDelimitersControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Copies all three values from the stored settings into the controls; the page also calls
		/// it after a reset or refresh. Setting Checked may raise CheckedChanged, which writes the
		/// same value back.
		/// </summary>
		public void UpdateUI()
		{
			cb_TranslateComments.Checked = this.settings.TranslateComments;
			ReloadListBox(settings.Comments, lb_Comments);
			ReloadListBox(settings.Delimiters, lb_Delimiters);
		}

		/// <summary>
		/// Clearing first makes a reload replace the items instead of appending, so the list box
		/// ends up in the same order as the settings list.
		/// </summary>
		private void ReloadListBox(System.Collections.Generic.List<string> values, System.Windows.Forms.ListBox listBox)
		{
			listBox.Items.Clear();
			foreach (var value in values)
			{
				listBox.Items.Add(value);
			}
		}

		/// <summary>
		/// Remove needs a selected entry and Add needs non-empty text; with an empty text box and
		/// nothing selected, both buttons in that group are disabled.
		/// </summary>
		private void UpdateButtons()
		{
			b_Remove.Enabled = lb_Comments.SelectedItems.Count > 0;
			b_RemoveD.Enabled = lb_Delimiters.SelectedItems.Count > 0;
			b_AddD.Enabled = tb_Delimiters.Text.Length > 0;
			b_Add.Enabled = tb_Comments.Text.Length > 0;
		}

		private void tb_Comments_TextChanged(object sender, System.EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>
		/// Selecting an entry copies it into the text box, which raises TextChanged and so enables
		/// Add.
		/// </summary>
		private void lb_Comments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lb_Comments.SelectedItems.Count > 0)
			{
				tb_Comments.Text = lb_Comments.SelectedItem.ToString();
			}
			UpdateButtons();
		}

		private void tb_Delimiters_TextChanged(object sender, System.EventArgs e)
		{
			UpdateButtons();
		}

		private void lb_Delimiters_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lb_Delimiters.SelectedItems.Count > 0)
			{
				tb_Delimiters.Text = lb_Delimiters.SelectedItem.ToString();
			}
			UpdateButtons();
		}

		private void b_Add_Click(object sender, System.EventArgs e)
		{
			string newComment = tb_Comments.Text;
			// Duplicates are skipped on both sides, judged by the list box contents with exact,
			// case-sensitive string equality, so "x" and "X" are both kept.
			if (!lb_Comments.Items.Contains(newComment))
			{
				lb_Comments.Items.Add(newComment);
				this.settings.Comments.Add(newComment);
			}

			// The text box is cleared even when nothing was added.
			tb_Comments.Text = "";
			UpdateButtons();
		}

		private void b_AddD_Click(object sender, System.EventArgs e)
		{
			string newDelimiter = tb_Delimiters.Text;
			if (!lb_Delimiters.Items.Contains(newDelimiter))
			{
				lb_Delimiters.Items.Add(newDelimiter);
				this.settings.Delimiters.Add(newDelimiter);
			}

			tb_Delimiters.Text = "";
			UpdateButtons();
		}

		private void b_Remove_Click(object sender, System.EventArgs e)
		{
			// Only strings are ever added, so the cast succeeds when an item is selected;
			// List.Remove deletes the first equal entry from the settings.
			string comment = lb_Comments.SelectedItem as string;
			if (comment != null)
			{
				lb_Comments.Items.Remove(comment);
				this.settings.Comments.Remove(comment);
			}

			tb_Comments.Text = "";
			UpdateButtons();
		}

		private void b_RemoveD_Click(object sender, System.EventArgs e)
		{
			string delimiter = lb_Delimiters.SelectedItem as string;
			if (delimiter != null)
			{
				lb_Delimiters.Items.Remove(delimiter);
				this.settings.Delimiters.Remove(delimiter);
			}

			tb_Delimiters.Text = "";
			UpdateButtons();
		}

		/// <summary>
		/// Writes straight into the settings object; UpdateButtons is not involved.
		/// </summary>
		private void cb_TranslateComments_CheckedChanged(object sender, System.EventArgs e)
		{
			settings.TranslateComments = cb_TranslateComments.Checked;
		}

		public CommentsAndDelimitersSettings Settings
		{
			set
			{
				// The field must be set before UpdateUI, which reads it.
				this.settings = value;
				UpdateUI();
			}
			get
			{
				return this.settings;
			}
		}
	}
}
