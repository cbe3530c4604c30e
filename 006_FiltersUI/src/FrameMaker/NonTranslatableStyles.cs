/*
 * Edits a list of non-translatable style mapping rules, split into an inline list and a structure
 * list by each rule's TagProperty. Assigning Settings fills both lists through UpdateControl.
 * After that the list boxes are the working copy, and each add or remove rebuilds the settings
 * collection from them through UpdateSettings. EnableButtons runs on load, on every text change,
 * and after selection changes or removals. It keeps Add tied to non-blank text and Remove tied to
 * a selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;

using Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings;

namespace Filters.UI.FrameMaker
{
    /// <summary>
    /// Summary description for NonTranslatableStyles.
    /// </summary>
    public class NonTranslatableStyles : UserControl, IFileTypeSettingsAware<UserSettingsNonTranslatableStyles>
    {
        #region variables
        /// <summary>
        /// Settings object passed in through the Settings property. Its rule collection is cleared
        /// and refilled in place, and the field is null until Settings is assigned, so adding or
        /// removing before then fails.
        /// </summary>
        private UserSettingsNonTranslatableStyles _userSettingsNonTranslatableStyles;
        private System.ComponentModel.IContainer components;
        private GroupBox groupDocStyles;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label43;
        private Button btnRemoveInlineStyle;
        private ListBox listInlineStyles;
        private Button btnAddInlineStyle;
        private TextBox txtInlineStyle;
        private Label label1;
        private Label label2;
        private TextBox txtStructureStyle;
        private Button btnRemoveStructureStyle;
        private ListBox listStructureStyles;
        private Button btnAddStructureStyle;
        #endregion

        #region construction
        public NonTranslatableStyles()
        {
            InitializeComponent();
        }
        #endregion

        #region public members
        /// <summary>
        /// Update user control.
        /// </summary>
        public void UpdateControl()
        {
            // Both lists are cleared first so that repeated calls, such as after a page reset or
            // refresh, do not duplicate entries.
            listInlineStyles.Items.Clear();
            listStructureStyles.Items.Clear();

            // A rule whose TagProperty is neither Inline nor Structure goes into neither list, so
            // the next UpdateSettings call drops it from the settings.
            foreach (NonTranslatableStyleMappingRule rule in _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules)
            {

                if (rule.TagProperty == TagProperty.Inline)
                {
                    this.listInlineStyles.Items.Add(rule);
                }
                if (rule.TagProperty == TagProperty.Structure)
                {
                    this.listStructureStyles.Items.Add(rule);
                }
            }
        }

        private void UpdateSettings()
        {
            // The collection is rebuilt from scratch with structure rules first, then inline
            // rules, each in list order. The stored order therefore follows the lists, not the
            // order in which the rules were loaded.
            _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules.Clear();
            foreach (var item in listStructureStyles.Items)
            {
                _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules.Add(item as NonTranslatableStyleMappingRule);
            }

            foreach (var item in listInlineStyles.Items)
            {
                _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules.Add(item as NonTranslatableStyleMappingRule);
            }
        }

        private void EnableButtons()
        {
                // Whitespace-only text counts as empty and keeps Add disabled. Remove needs a
                // selected entry in its own list.
                this.btnAddInlineStyle.Enabled = this.txtInlineStyle.Text.Trim().Length > 0;
                this.btnRemoveInlineStyle.Enabled = !(this.listInlineStyles.SelectedIndex == -1);

                this.btnAddStructureStyle.Enabled = this.txtStructureStyle.Text.Trim().Length > 0;
                this.btnRemoveStructureStyle.Enabled = !(this.listStructureStyles.SelectedIndex == -1);
        }

        /// <summary>
        /// Searches both lists, so a name can't be added to one list while it exists in the other.
        /// The match is an exact, case-sensitive string comparison against StyleName.
        /// </summary>
        private bool ItemExistInLists(string newStyleName)
        {
            foreach (NonTranslatableStyleMappingRule item in listStructureStyles.Items)
            {
                if (item.StyleName == newStyleName)
                {
                    return true;
                }
            }

            foreach (NonTranslatableStyleMappingRule item in listInlineStyles.Items)
            {
                if (item.StyleName == newStyleName)
                {
                    return true;
                }
            }

            return false;
        }

        private void btnAddInlineStyle_Click(object sender, System.EventArgs e)
        {
            // The check uses the trimmed text, while the rule below is built from Text as typed.
            // When a match is found nothing happens and the text stays in the box.
            if (!ItemExistInLists(this.txtInlineStyle.Text.Trim()))
            {
                this.listInlineStyles.Items.Add(new NonTranslatableStyleMappingRule(this.txtInlineStyle.Text, TagProperty.Inline));
                // Clearing the box fires TextChanged, which disables Add before the settings are
                // rebuilt.
                this.txtInlineStyle.Text = "";
                UpdateSettings();
            }
        }

        private void listInlineStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.setSelectedItemText(this.listInlineStyles, this.txtInlineStyle);
        }

        /// <summary>
        /// Shared by both lists. It copies the selected entry's ToString text into the list's text
        /// box, which fires TextChanged. With no selection, the box keeps its text.
        /// </summary>
        private void setSelectedItemText(ListBox listBox, TextBox textBox)
        {
            if (listBox.SelectedIndex != -1)
            {
                textBox.Text = listBox.Items[listBox.SelectedIndex].ToString();
            }
            this.EnableButtons();
        }

        private void txtInlineStyle_TextChanged(object sender, System.EventArgs e)
        {
            this.EnableButtons();
        }

        private void txtStructureStyle_TextChanged(object sender, System.EventArgs e)
        {
            this.EnableButtons();
        }

        private void NonTranslatableStyles_Load(object sender, System.EventArgs e)
        {
            this.EnableButtons();
        }

        private void btnRemoveInlineStyle_Click(object sender, System.EventArgs e)
        {
            // Removal happens before UpdateSettings so the settings match the shortened list.
            // Focus then returns to the box for the next entry.
            RemoveItemFromList(this.listInlineStyles, this.txtInlineStyle);
            this.txtInlineStyle.Text = "";
            UpdateSettings();
            this.txtInlineStyle.Focus();
        }

        private void RemoveItemFromList(ListBox listBox, TextBox textBox)
        {
            if (listBox.SelectedIndex != -1)
            {
                // The same index stays selected unless the last entry is removed, in which case
                // the selection moves up one. For example, with three entries and index 2
                // selected, index 1 is chosen. With a single entry, -1 becomes 0 on the next line.
                int newSelectedIndex = (listBox.SelectedIndex == listBox.Items.Count - 1) ?
                    listBox.SelectedIndex - 1 : listBox.SelectedIndex;
                newSelectedIndex = (newSelectedIndex == -1) ? 0 : newSelectedIndex;

                listBox.Items.Remove(listBox.Items[listBox.SelectedIndex]);
                // Removing the only entry leaves the list empty, so no selection is set. Otherwise
                // SetSelected fires SelectedIndexChanged, which writes the new entry's text into
                // the box just before it is cleared below.
                if (listBox.Items.Count > 0)
                {
                    listBox.SetSelected(newSelectedIndex, true);
                }
            }
            textBox.Text = "";
            this.EnableButtons();
        }

        private void btnAddStructureStyle_Click(object sender, System.EventArgs e)
        {
            if (!ItemExistInLists(this.txtStructureStyle.Text.Trim()))
            {

                this.listStructureStyles.Items.Add(new NonTranslatableStyleMappingRule(this.txtStructureStyle.Text, TagProperty.Structure));
                txtStructureStyle.Text = "";
                UpdateSettings();
            }
        }

        private void btnRemoveStructureStyle_Click(object sender, System.EventArgs e)
        {
            RemoveItemFromList(this.listStructureStyles, this.txtStructureStyle);
            this.txtStructureStyle.Text = "";
            UpdateSettings();
            this.txtStructureStyle.Focus();
        }

        private void listStructureStyle_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.setSelectedItemText(this.listStructureStyles, this.txtStructureStyle);
        }
        #endregion

        #region IFileTypeSettingsAware<UserSettingsNonTranslatableStyles> Members

        /// <summary>
        /// The setter replaces the edited object and repopulates both lists. Assigning null throws
        /// when UpdateControl enumerates the rules. The getter returns the same object that adds
        /// and removes have already updated in place.
        /// </summary>
        public UserSettingsNonTranslatableStyles Settings
        {
            get
            {
                return _userSettingsNonTranslatableStyles;
            }
            set
            {
                _userSettingsNonTranslatableStyles = value;
                UpdateControl();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonTranslatableStyles));
            this.groupDocStyles = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label43 = new System.Windows.Forms.Label();
            this.btnRemoveInlineStyle = new System.Windows.Forms.Button();
            this.listInlineStyles = new System.Windows.Forms.ListBox();
            this.btnAddInlineStyle = new System.Windows.Forms.Button();
            this.txtInlineStyle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtStructureStyle = new System.Windows.Forms.TextBox();
            this.btnRemoveStructureStyle = new System.Windows.Forms.Button();
            this.listStructureStyles = new System.Windows.Forms.ListBox();
            this.btnAddStructureStyle = new System.Windows.Forms.Button();
            this.groupDocStyles.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupDocStyles
            // 
            this.groupDocStyles.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupDocStyles, "groupDocStyles");
            this.groupDocStyles.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupDocStyles.Name = "groupDocStyles";
            this.groupDocStyles.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label43, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemoveInlineStyle, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.listInlineStyles, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnAddInlineStyle, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtInlineStyle, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtStructureStyle, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnRemoveStructureStyle, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.listStructureStyles, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnAddStructureStyle, 1, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.tableLayoutPanel1.SetColumnSpan(this.label43, 2);
            this.label43.Name = "label43";
            // 
            // btnRemoveInlineStyle
            // 
            resources.ApplyResources(this.btnRemoveInlineStyle, "btnRemoveInlineStyle");
            this.btnRemoveInlineStyle.Name = "btnRemoveInlineStyle";
            this.btnRemoveInlineStyle.Click += new System.EventHandler(this.btnRemoveInlineStyle_Click);
            // 
            // listInlineStyles
            // 
            resources.ApplyResources(this.listInlineStyles, "listInlineStyles");
            this.listInlineStyles.Name = "listInlineStyles";
            this.listInlineStyles.SelectedIndexChanged += new System.EventHandler(this.listInlineStyle_SelectedIndexChanged);
            // 
            // btnAddInlineStyle
            // 
            resources.ApplyResources(this.btnAddInlineStyle, "btnAddInlineStyle");
            this.btnAddInlineStyle.Name = "btnAddInlineStyle";
            this.btnAddInlineStyle.Click += new System.EventHandler(this.btnAddInlineStyle_Click);
            // 
            // txtInlineStyle
            // 
            resources.ApplyResources(this.txtInlineStyle, "txtInlineStyle");
            this.txtInlineStyle.Name = "txtInlineStyle";
            this.txtInlineStyle.TextChanged += new System.EventHandler(this.txtInlineStyle_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtStructureStyle
            // 
            resources.ApplyResources(this.txtStructureStyle, "txtStructureStyle");
            this.txtStructureStyle.Name = "txtStructureStyle";
            this.txtStructureStyle.TextChanged += new System.EventHandler(this.txtStructureStyle_TextChanged);
            // 
            // btnRemoveStructureStyle
            // 
            resources.ApplyResources(this.btnRemoveStructureStyle, "btnRemoveStructureStyle");
            this.btnRemoveStructureStyle.Name = "btnRemoveStructureStyle";
            this.btnRemoveStructureStyle.Click += new System.EventHandler(this.btnRemoveStructureStyle_Click);
            // 
            // listStructureStyles
            // 
            resources.ApplyResources(this.listStructureStyles, "listStructureStyles");
            this.listStructureStyles.Name = "listStructureStyles";
            this.listStructureStyles.SelectedIndexChanged += new System.EventHandler(this.listStructureStyle_SelectedIndexChanged);
            // 
            // btnAddStructureStyle
            // 
            resources.ApplyResources(this.btnAddStructureStyle, "btnAddStructureStyle");
            this.btnAddStructureStyle.Name = "btnAddStructureStyle";
            this.btnAddStructureStyle.Click += new System.EventHandler(this.btnAddStructureStyle_Click);
            // 
            // NonTranslatableStyles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupDocStyles);
            this.Name = "NonTranslatableStyles";
            this.Load += new System.EventHandler(this.NonTranslatableStyles_Load);
            this.groupDocStyles.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
