/*
 * Lists the keys of a hashtable supplied by the caller as unchecked entries in a sorted checked
 * list, and on OK copies the checked entries into SelectedLangs for the caller to read after
 * ShowDialog returns. The table is read only when the form loads. If nothing is checked, an error
 * box is shown and the dialog stays open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Filters.UI.Common.AdministrationUI
{
	/// <summary>
	/// Summary description for LangAdd.
	/// </summary>
	public class FontMappingAddLanguage : Form
	{
		private readonly Hashtable availableLangs;
		private IContainer components;
		private CheckedListBox clb_Languages;
		private Label label1;
		private ButtonPanel buttonPanel1;
		private TableLayoutPanel tableLayoutPanel1;

		public ArrayList SelectedLangs { get; set; } = new ArrayList();

		/// <summary>
		/// Summary description for LangAdd.
		/// </summary>
		/// <param name="AvailableLangs">Avaiable Langs</param>
		public FontMappingAddLanguage(Hashtable AvailableLangs)
		{
			this.availableLangs = AvailableLangs;
			InitializeComponent();
		}

		/// <summary>
		/// Load Form
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="e">The arguments associated with the event</param>
		private void LangAdd_Load(object sender, EventArgs e)
		{
			foreach (object key in availableLangs.Keys)
			{
				// Only keys are shown, and values are ignored here; the caller uses each returned
				// key to look up its own value. Display order follows the sorted text, not
				// hashtable order.
				clb_Languages.Items.Add(key, false);
			}
		}

		/// <summary>
		/// Handles ButtonClick event on ButtonPanel1 control
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="buttonType">Type of buttons</param>
		private void buttonPanel1_ButtonClicked(Button sender, Buttons buttonType)
		{
			if (buttonType == Buttons.OK)
			{
				// Make sure something is selected
				if (clb_Languages.CheckedItems.Count == 0)
				{
					MessageBox.Show("Select at least one language item.", "Error",
									MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// None keeps the modal form open so the user can fix the selection.
					DialogResult = DialogResult.None;
					return;
				}

				foreach (object lang in clb_Languages.CheckedItems)
				{
					SelectedLangs.Add(lang);
				}

				// Any other button leaves SelectedLangs untouched.
				DialogResult = DialogResult.OK;
			}
		}

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FontMappingAddLanguage));
			this.clb_Languages = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonPanel1 = new ButtonPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.clb_Languages, "clb_Languages");
			this.clb_Languages.CheckOnClick = true;
			this.clb_Languages.FormattingEnabled = true;
			this.clb_Languages.Name = "clb_Languages";
			this.clb_Languages.Sorted = true;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.buttonPanel1.ButtonHeight = 23;
			this.buttonPanel1.ButtonMargin = 8;
			this.buttonPanel1.ButtonRightMargin = 8;
			this.buttonPanel1.Buttons = Filters.UI.Common.AdministrationUI.Buttons.OKCancel;
			this.buttonPanel1.ButtonTopMargin = 8;
			this.buttonPanel1.ButtonWidth = 75;
			resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
			this.buttonPanel1.MinimumSize = new System.Drawing.Size(174, 39);
			this.buttonPanel1.Name = "buttonPanel1";
			this.buttonPanel1.ButtonClicked += new Filters.UI.Common.AdministrationUI.ButtonClickEventHandler(this.buttonPanel1_ButtonClicked);
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.clb_Languages, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.buttonPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FontMappingAddLanguage";
			this.Load += new System.EventHandler(this.LangAdd_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
