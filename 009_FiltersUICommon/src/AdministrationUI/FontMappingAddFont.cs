using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Common.AdministrationUI
{
	/// <summary>
	/// Summary description for FontAdd.
	/// </summary>
	public class FontMappingAddFont : Form
	{
		private readonly FontMappingSettings _settings;

		private IContainer components;
		private Label label7;
		private Label label6;
		private CheckedListBox clb_Source;
		private ListBox lb_Target;
		private CheckBox cb_AllFont;
		private ButtonPanel _buttonPanel;
		private TableLayoutPanel tableLayoutPanel1;
		private Button _button_AddCustomFont;
		public FontRuleNode CurrentRule { get; set; }

		/// <summary>
		/// Summary description for FontAdd.
		/// </summary>
		/// <param name="fontRule">FontRule Node to be added/modified</param>
		/// <param name="settings">Settings</param>
		public FontMappingAddFont(FontRuleNode fontRule, FontMappingSettings settings)
		{
			CurrentRule = fontRule;

			// A null source list is replaced with an empty one so the Contains calls in
			// ProcessSourceFonts and CheckSourceFonts need no null checks. The caller's node is
			// changed in place.
			if (CurrentRule.SourceFonts == null)
			{
				CurrentRule.SourceFonts = new List<string>();
			}

			_settings = settings;
			InitializeComponent();
		}

		/// <summary>
		/// Loads Form
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="e">The arguments associated with the event</param>
		private void FontAdd_Load(object sender, EventArgs e)
		{
			// Both lists must be filled first: the target preselection below looks up the index,
			// and the loop removes entries from these lists.
			AddFontsFromFamiliesAndCustomFonts();

			// NewFont marks a rule just created from the context menu. Only a rule that already
			// has a real target gets it preselected and locked.
			if (CurrentRule.TargetFont != null && CurrentRule.TargetFont != StringResources.NewFont)
			{
				//The font is a known font so deactivate control. This should always be true for modifications
				lb_Target.SelectedIndex = lb_Target.Items.IndexOf(CurrentRule.TargetFont);
				lb_Target.Enabled = false;
			}

			cb_AllFont.Enabled = true;

			// Parent is the language node, so every rule of that language is visited, including
			// this one. Its own target and source fonts are never removed, because they always
			// match themselves.
			foreach (FontRuleNode f in CurrentRule.Parent.Nodes)
			{
				//compare the other rules with this new rule
				if (f.TargetFont != CurrentRule.TargetFont)
				{
					//the other rule is not for the same target font, so remove the target font
					lb_Target.Items.Remove(f.TargetFont);
				}

				if (f.SourceFonts != null)
				{
					// The other rule is for the same target font, so remove all the source fonts
					ProcessSourceFonts(f);
				}
			}

			//Check which fonts are in this rule
			CheckSourceFonts();
		}

		/// <summary>
		/// Hides source fonts that another rule already maps, unless this rule maps them too. Any
		/// source font also changes the All fonts checkbox, and the last one processed decides its
		/// checked state.
		/// </summary>
		private void ProcessSourceFonts(FontRuleNode fontRule)
		{
			foreach (string s in fontRule.SourceFonts)
			{
				if (!CurrentRule.SourceFonts.Contains(s))
				{
					// The other rule is for the same target font, but not with the same source font, so remove the source font
					clb_Source.Items.Remove(s);
				}
				if (s == "<AllFonts>")
				{
					// The font is "<AllFonts>", all source fonts are mapped to target font. Can not add any extra font rules
					cb_AllFont.Checked = true;
					cb_AllFont.Enabled = false;
					clb_Source.Enabled = false;
					lb_Target.Enabled = false;
				}
				else
				{
					cb_AllFont.Checked = false;
					cb_AllFont.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Items are matched by their text. This runs after the removals, so only fonts still
		/// offered get checked.
		/// </summary>
		private void CheckSourceFonts()
		{
			//check all matching items on the source font
			for (var index = 0; index < clb_Source.Items.Count; index++)
			{
				if (CurrentRule.SourceFonts.Contains(clb_Source.Items[index].ToString()))
				{
					clb_Source.SetItemChecked(index, true);
				}
			}
		}

		/// <summary>
		/// System families come first, then custom names. A custom name equal to an installed
		/// family appears twice, and Items.Remove drops only the first copy.
		/// </summary>
		private void AddFontsFromFamiliesAndCustomFonts()
		{
			//Add the all the fonts from the system
			foreach (FontFamily f in FontFamily.Families)
			{
				clb_Source.Items.Add(f.Name, false);
				lb_Target.Items.Add(f.Name);
			}

			//Custom fonts
			foreach (string s in _settings.CustomFontList)
			{
				clb_Source.Items.Add(s, false);
				lb_Target.Items.Add(s);
			}
		}

		/// <summary>
		/// Checking locks the source list with every font checked. Unchecking unlocks it and clears
		/// every check, so the user has to pick the sources again.
		/// </summary>
		private void cb_AllFont_CheckedChanged(object sender, EventArgs e)
		{
			//Turn on/off source font
			if (cb_AllFont.Checked)
			{
				clb_Source.Enabled = false;

				//Check all source fonts
				for (var index = 0; index < clb_Source.Items.Count; index++)
				{
					clb_Source.SetItemChecked(index, true);
				}
			}
			else
			{
				clb_Source.Enabled = true;

				//Uncheck all source font when toggle off <AllFonts>. User has to specify the source fonts that they want to map to <AllFonts>.
				for (var index = 0; index < clb_Source.Items.Count; index++)
				{
					clb_Source.SetItemChecked(index, false);
				}
			}
		}

		/// <summary>
		/// Handles ButtonClick event on ButtonPanel control
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="buttonType">Buttons type</param>
		private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
		{
			if (buttonType != Buttons.OK)
			{
				return;
			}

			//Can not change from <All Fonts> to specific fonts
			if (cb_AllFont.Checked && !cb_AllFont.Enabled)
			{
				DialogResult = DialogResult.Cancel;
				return;
			}

			//Validate the input
			if (clb_Source.CheckedItems.Count == 0 || lb_Target.SelectedItems.Count == 0)
			{
				MessageBox.Show("Select at least one source font and one target font.", "Error",
								MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// None keeps the dialog open so the user can correct the selection.
				DialogResult = DialogResult.None;
				return;
			}
			CurrentRule.TargetFont = lb_Target.SelectedItem.ToString();

			//Set the source printer(s).
			if (cb_AllFont.Checked)
			{
				// With all fonts, only the marker is stored, not the individual checked names.
				CurrentRule.AddSourceFont("<AllFonts>");
			}
			else
			{
				CurrentRule.RemoveSourceFont("<AllFonts>");

				for (var index = 0; index < clb_Source.Items.Count; index++)
				{
					if (!clb_Source.GetItemChecked(index))
					{
						CurrentRule.RemoveSourceFont(clb_Source.Items[index].ToString());
					}
				}

				foreach (string s in clb_Source.CheckedItems)
				{
					CurrentRule.AddSourceFont(s);
				}
			}
		}

		/// <summary>
		/// Opens Add new custom font form
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="e">The arguments associated with the event</param>
		private void _button_AddCustomFont_Click(object sender, EventArgs e)
		{
			using (var addCustomFontForm = new AddCustomFontForm())
			{
				if (addCustomFontForm.ShowDialog() == DialogResult.OK)
				{
					// The name goes into both lists, even when they already hold it. The settings
					// list gets it only once.
					clb_Source.Items.Add(addCustomFontForm.CustomFontName, false);
					lb_Target.Items.Add(addCustomFontForm.CustomFontName);

					//Add custom font into settings
					if (!_settings.CustomFontList.Contains(addCustomFontForm.CustomFontName))
					{
						_settings.CustomFontList.Add(addCustomFontForm.CustomFontName);
					}
				}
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FontMappingAddFont));
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.clb_Source = new System.Windows.Forms.CheckedListBox();
			this.lb_Target = new System.Windows.Forms.ListBox();
			this.cb_AllFont = new System.Windows.Forms.CheckBox();
			this._buttonPanel = new Filters.UI.Common.AdministrationUI.ButtonPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._button_AddCustomFont = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			resources.ApplyResources(this.clb_Source, "clb_Source");
			this.clb_Source.CheckOnClick = true;
			this.clb_Source.FormattingEnabled = true;
			this.clb_Source.Name = "clb_Source";
			resources.ApplyResources(this.lb_Target, "lb_Target");
			this.lb_Target.FormattingEnabled = true;
			this.lb_Target.Name = "lb_Target";
			resources.ApplyResources(this.cb_AllFont, "cb_AllFont");
			this.cb_AllFont.Name = "cb_AllFont";
			this.cb_AllFont.UseVisualStyleBackColor = true;
			this.cb_AllFont.CheckedChanged += new System.EventHandler(this.cb_AllFont_CheckedChanged);
			this._buttonPanel.ButtonHeight = 23;
			this._buttonPanel.ButtonMargin = 8;
			this._buttonPanel.ButtonRightMargin = 8;
			this._buttonPanel.ButtonTopMargin = 8;
			this._buttonPanel.ButtonWidth = 75;
			resources.ApplyResources(this._buttonPanel, "_buttonPanel");
			this._buttonPanel.Name = "_buttonPanel";
			this._buttonPanel.ButtonClicked += new Filters.UI.Common.AdministrationUI.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lb_Target, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.clb_Source, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label6, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.label7, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.cb_AllFont, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this._button_AddCustomFont, "_button_AddCustomFont");
			this._button_AddCustomFont.Name = "_button_AddCustomFont";
			this._button_AddCustomFont.UseVisualStyleBackColor = true;
			this._button_AddCustomFont.Click += new System.EventHandler(this._button_AddCustomFont_Click);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._button_AddCustomFont);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this._buttonPanel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FontMappingAddFont";
			this.ShowIcon = false;
			this.Load += new System.EventHandler(this.FontAdd_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
