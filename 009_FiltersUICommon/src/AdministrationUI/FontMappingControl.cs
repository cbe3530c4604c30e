using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Common.AdministrationUI
{
	/// <summary>
	/// Edits FontMappingSettings through a tree. Root nodes are languages whose Tag holds a culture
	/// name or LCID string, and their children are FontRuleNode rules.
	/// </summary>
	public class FontMappingControl : UserControl, IFileTypeSettingsAware<FontMappingSettings>
	{
		/// <summary>
		/// Node selected before context menu display
		/// </summary>
		private TreeNode _CurrentNodeSelection;

		/// <summary>
		/// Class that has the values for the font_mapping
		/// </summary>
		private FontMappingSettings _Settings;

		private IContainer components;
		private GroupBox groupBox1;
		private ContextMenuStrip cms_ContextMenu;
		private ToolStripMenuItem adfToolStripMenuItem;
		private ToolStripMenuItem asdfToolStripMenuItem;
		private TableLayoutPanel tableLayoutPanel1;
		private Label label2;
		private TreeView tv_FontList;
		private CheckBox cb_FontMapping;

		private readonly Hashtable _allLanguages = new Hashtable();

		/// <summary>
		/// Font Mapping Control Constructor
		/// </summary>
		public FontMappingControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Keyed by DisplayName, which is also the language node text. When several cultures
			// share a display name, the first one found is kept.
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures); // get all culture specific cultures
			foreach (CultureInfo ci in cultures)
			{
				// add/replace the language name with culture info ci on hashtable
				if (!_allLanguages.ContainsKey(ci.DisplayName)) // if hashtable contains key then skip it
				{
					_allLanguages.Add(ci.DisplayName, ci);
				}
			}
		}

		/// <summary>
		/// Update UI with current setting
		/// </summary>
		public void UpdateControl()
		{
			// CheckedChanged fires only when the value changes, so the tree is also disabled
			// explicitly here.
			cb_FontMapping.Checked = _Settings.EnableFontMapping;
			if (!_Settings.EnableFontMapping)
			{
				tv_FontList.Enabled = false;
			}

			//Empty the tv_FontList
			tv_FontList.Nodes.Clear();

			foreach (var item in _Settings.FontMappingRules)
			{
				//Make sure the language is on the list, otherwise add it
				TreeNode languageNode = InitializeNode(item);

				if (languageNode == null)
				{
					var cultureInfo = GetCultureInfo(item);

					if (cultureInfo is null)
					{
						// Cannot determine the culture info so continue to next Font Mapping Rule.
						continue;
					}

					// The language/culture of the rule was not present in the language node list, so add it.
					languageNode = new TreeNode(cultureInfo.DisplayName)
					{
						Tag = item.LanguageCultureName ?? item.Lcid
					};

					tv_FontList.Nodes.Add(languageNode);
				}

				// Add this rule under its language/culture node.
				languageNode.Nodes.Add(new FontRuleNode(item));
			}
			// Sorts by node text, so languages appear alphabetically by display name.
			tv_FontList.Sort();
		}


		/// <summary>
		/// Iterate TreeView Nodes to identify the language code node
		/// </summary>
		/// <param name="item">FontMappingRule item to find language</param>
		/// <returns>TreeNode that has language code</returns>
		private TreeNode InitializeNode(FontMappingRule item)
		{
			foreach (TreeNode root in tv_FontList.Nodes)
			{
				// Tags are set only as strings, so as string yields the value for the comparison.
				if (root.Tag as string == item.Lcid || root.Tag as string == item.LanguageCultureName)
				{
					return root;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets a CultureInfo using the code culture from the Font Mapping Rule.
		/// </summary>
		/// <param name="item">FontMappingRule item to find language</param>
		/// <returns>CultureInfo for the Font Mapping Rule item; otherwise null if CultureInfo could not be determined.</returns>
		private static CultureInfo GetCultureInfo(FontMappingRule item)
		{
			if (item.LanguageCultureName is not null)
			{
				return CultureInfo.GetCultureInfo(item.LanguageCultureName);
			}

			// Lcid is stored as a decimal string. An LCID with no matching culture gives null, and
			// the caller then skips the rule.
			try
			{
				return CultureInfo.GetCultureInfo(Convert.ToInt32(item.Lcid));
			}
			catch (CultureNotFoundException)
			{
				return null;
			}
		}

		/// <summary>
		/// Changed enable/disable font mapping setting
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="e">The arguments associated with the event</param>
		private void cb_FontMapping_CheckedChanged(object sender, EventArgs e)
		{
			_Settings.EnableFontMapping = cb_FontMapping.Checked;
			tv_FontList.Enabled = cb_FontMapping.Checked; //Just enable/disable the tv_FontList
		}

		/// <summary>
		/// Before the context menu is opened
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="e">The arguments associated with the event</param>
		private void cms_ContextMenu_Opening(object sender, CancelEventArgs e)
		{
			//Clear items from context menu
			cms_ContextMenu.Items.Clear();

			//handle the case where there is nothing selected
			if (tv_FontList.SelectedNode == null)
			{
				cms_ContextMenu.Items.Add(CreateToolStripItem("CMT_AddLang", StringResources.CMT_AddLang));
				return;
			}

			//All the cases where there is something selected
			cms_ContextMenu.Items.Add(CreateToolStripItem("CMT_Remove", StringResources.CMT_Remove));

			switch (tv_FontList.SelectedNode.Level)
			{
				case 0: //Selected Language
					cms_ContextMenu.Items.Add(CreateToolStripItem("CMT_AddLang", StringResources.CMT_AddLang));
					cms_ContextMenu.Items.Add(CreateToolStripItem("CMT_NewTarget", StringResources.CMT_NewTarget));
					break;
				case 1: //Selected Language indirectly
					cms_ContextMenu.Items.Add(CreateToolStripItem("CMT_NewTarget", StringResources.CMT_NewTarget));
					cms_ContextMenu.Items.Add(CreateToolStripItem("CMT_NewSource", StringResources.CMT_NewSource));
					break;
				case 2: //Target Source Node
					cms_ContextMenu.Items.Add(CreateToolStripItem("CMT_NewSource", StringResources.CMT_NewSource));
					break;
				default:    //This should not happen. But if it ever does, do nothing
					break;
			}
		}

		/// <summary>
		/// Create with specified name and text Tool Strip Menu Item
		/// </summary>
		/// <param name="name">Tool Strip Menu Item name</param>
		/// <param name="text">Tool Strip Menu Item text</param>
		/// <returns>Create Tool Strip Item</returns>
		private static ToolStripItem CreateToolStripItem(string name, string text)
		{
			return new ToolStripMenuItem
			{
				Name = name,
				Text = text
			};
		}

		/// <summary>
		/// Get current language node
		/// </summary>
		/// <returns>Language node selected</returns>
		private TreeNode GetLangNode()
		{
			//Get the selected node or its parent (level==0)
			TreeNode langNode = null;

			if (tv_FontList.SelectedNode != null)
			{
				langNode = tv_FontList.SelectedNode.Parent;
			}

			if (langNode == null)
			{
				langNode = tv_FontList.SelectedNode;
			}
			else
			{
				while (langNode != null && langNode.Level != 0)
				{
					langNode = langNode.Parent;
				}
			}

			return langNode;
		}

		/// <summary>
		/// Item on context menu Click
		/// </summary>
		/// <param name="sender">The object invoking the method</param>
		/// <param name="e">The arguments associated with the event</param>
		private void cms_ContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Hidden first so the menu is not left open behind the modal dialogs below.
			cms_ContextMenu.Hide();

			//We use the _currentNodeSelection afterwards to add sources to font-rule. Since the selectedNode might change
			//during first query (like when adding a new source), but we should refer back to orignial node before context menu displayed.
			_CurrentNodeSelection = GetLangNode();

			switch (e.ClickedItem.Name)
			{
				case "CMT_Remove":
					// Remove is only offered when a node is selected. Removing a language node
					// drops all of its rules on the next UpdateSettings.
					tv_FontList.SelectedNode.Remove();
					break;
				case "CMT_AddLang":
					// A clone, so the master table stays complete. Languages already in the tree
					// are removed by their display name, which is the node text.
					var tempLangList = (Hashtable)_allLanguages.Clone();
					//Iterate through the tree view and remove the langs from the clone
					foreach (TreeNode langNode in tv_FontList.Nodes)
					{
						tempLangList.Remove(langNode.Text);
					}

					var addLangForm = new FontMappingAddLanguage(tempLangList);
					if (addLangForm.ShowDialog(this) == DialogResult.OK)
					{
						foreach (string lang in addLangForm.SelectedLangs)
						{
							var newNode = new TreeNode(lang)
							{
								Tag = ((CultureInfo)_allLanguages[lang]).Name
							};
							tv_FontList.Nodes.Add(newNode);
						}

						tv_FontList.Sort();
					}
					break;
				case "CMT_NewTarget":
					//Add the new dummy target rule. Force new language culture with the right value
					//this prevents tree sorting issues later on in the UI.
					FontMappingRule rule = new FontMappingRule();

					// The parent Tag may be a name or an LCID string. Both fields are filled so
					// the new rule matches its language node.
					UpdateCultureCodeOnFontMappingRule(rule, _CurrentNodeSelection.Tag.ToString());

					FontRuleNode newRuleNode = new FontRuleNode(rule);
					// NewFont stops FontMappingAddFont from preselecting and locking the target
					// list.
					newRuleNode.TargetFont = StringResources.NewFont;
					_CurrentNodeSelection.Nodes.Add(newRuleNode);

					//Continue for adding source fonts..
					{
						var addSourceFontForm = new FontMappingAddFont(newRuleNode, _Settings);
						var retval = addSourceFontForm.ShowDialog(this);

						// The dialog also returns Cancel when an <AllFonts> rule already exists,
						// and in that case the new node is removed too.
						if (retval == DialogResult.Cancel)
						{  //They cancelled, remove this node and don't save settings for it
							_CurrentNodeSelection.Nodes.Remove(newRuleNode);
						}
						break;
					}
				case "CMT_NewSource":
					//Determine which node was selected when showing this context menu, since the context menu will
					//  refer to the new selectedNode.
					if (tv_FontList.SelectedNode is FontRuleNode node)
					{
						//Continue for adding source fonts..
						var addSourceFontForm = new FontMappingAddFont(node, Settings);
						addSourceFontForm.ShowDialog(this);
					}
					else
					{
						MessageBox.Show(StringResources.FontMappingControl_CannotAddSourceFont,
										StringResources.FontMappingControl_CannotAddSourceFontTitle,
										MessageBoxButtons.OK,
										MessageBoxIcon.Asterisk);
					}
					break;
			}

			//Update the underlying model
			UpdateSettings();
		}

		/// <summary>
		/// Update Settings based on the current Font List
		/// </summary>
		private void UpdateSettings()
		{
			//Clear the settings
			_Settings.FontMappingRules.Clear();

			//Loop through the tree and recreate the settings
			foreach (TreeNode lCode in tv_FontList.Nodes)
			{
				foreach (FontRuleNode ruleNode in lCode.Nodes)
				{
					var rule = new FontMappingRule
					{
						ApplyFont = ruleNode.TargetFont,
						Font = new List<string>(),
					};

					// Writes both culture fields, whichever form the Tag holds. For example, Tag
					// "1033" gives LanguageCultureName "en-US" and Lcid "1033".
					UpdateCultureCodeOnFontMappingRule(rule, lCode.Tag.ToString());

					//Add all the source fonts
					if (ruleNode.SourceFonts != null)
					{
						foreach (var font in ruleNode.SourceFonts)
						{
							rule.Font.Add(font);
						}
					}
					//Add this rule to the font mapping settings
					_Settings.FontMappingRules.Add(rule);
				}
			}
		}

		/// <summary>
		/// Updates the LanguageCultureName and Lcid on the FontMappingRule.
		/// languageCulture can be either a LCID or name
		/// </summary>
		/// <param name="fontMappingRule">The Font Mapping Rule to update</param>
		/// <param name="languageCulture">The LCID or name of the culture to use for the update</param>
		private void UpdateCultureCodeOnFontMappingRule(FontMappingRule fontMappingRule, string languageCulture)
		{
			// An all-digit string is taken as an LCID, anything else as a culture name. "1036" and
			// "fr-FR" both resolve to the same culture.
			var cultureInfo = int.TryParse(languageCulture, out var lcid) ?
				CultureInfo.GetCultureInfo(lcid) : CultureInfo.GetCultureInfo(languageCulture);
			fontMappingRule.LanguageCultureName = cultureInfo.Name;
			fontMappingRule.Lcid = cultureInfo.LCID.ToString();
		}

		/// <summary>
		/// Get or Set current Mapping setting
		/// </summary>
		public FontMappingSettings Settings
		{
			get
			{
				return _Settings;
			}
			set
			{
				// Assigning settings rebuilds the whole tree from them.
				_Settings = value;
				UpdateControl();
			}
		}

		#region Component Designer generated code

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
			this.components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FontMappingControl));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.tv_FontList = new System.Windows.Forms.TreeView();
			this.cms_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.adfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.asdfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cb_FontMapping = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.cms_ContextMenu.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tv_FontList, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.cb_FontMapping, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.tv_FontList.ContextMenuStrip = this.cms_ContextMenu;
			resources.ApplyResources(this.tv_FontList, "tv_FontList");
			this.tv_FontList.Name = "tv_FontList";
			this.cms_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adfToolStripMenuItem});
			this.cms_ContextMenu.Name = "cms_ContextMenu";
			resources.ApplyResources(this.cms_ContextMenu, "cms_ContextMenu");
			this.cms_ContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cms_ContextMenu_ItemClicked);
			this.cms_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cms_ContextMenu_Opening);
			this.adfToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.asdfToolStripMenuItem});
			this.adfToolStripMenuItem.Name = "adfToolStripMenuItem";
			resources.ApplyResources(this.adfToolStripMenuItem, "adfToolStripMenuItem");
			this.asdfToolStripMenuItem.Name = "asdfToolStripMenuItem";
			resources.ApplyResources(this.asdfToolStripMenuItem, "asdfToolStripMenuItem");
			resources.ApplyResources(this.cb_FontMapping, "cb_FontMapping");
			this.cb_FontMapping.Checked = true;
			this.cb_FontMapping.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cb_FontMapping.Name = "cb_FontMapping";
			this.cb_FontMapping.UseVisualStyleBackColor = true;
			this.cb_FontMapping.CheckedChanged += new System.EventHandler(this.cb_FontMapping_CheckedChanged);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "FontMappingControl";
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.cms_ContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
