/*
 * Edits a settings object's list of non-translatable style mapping rules through two list boxes,
 * one for rules tagged Inline and one for rules tagged Structure, each with its own text box and
 * add and remove buttons. Assigning Settings fills both lists from the rule collection. After
 * that, each add or remove rebuilds the whole collection from the list contents, so the list boxes
 * act as the working copy. Settings must be assigned before any add or remove, because
 * UpdateSettings writes straight into the assigned object. Button states are recomputed on load
 * and on every text or selection change.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using System;
using System.Windows.Forms;

namespace Filters.UI.Odf
{
    public class NonTranslatableStyles : UserControl, IFileTypeSettingsAware<UserSettingsNonTranslatableStyles>
    {       
        public NonTranslatableStyles()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the object passed in through Settings; UpdateControl reads it and UpdateSettings
        /// overwrites its rule collection in place.
        /// </summary>
        private UserSettingsNonTranslatableStyles _userSettingsNonTranslatableStyles;     
        
        /// <summary>
        /// Clears both list boxes and sorts each rule into one of them by its TagProperty; a rule
        /// whose TagProperty is neither Inline nor Structure appears in neither list.
        /// </summary>
        public void UpdateControl()
        {
            
            listInlineStyles.Items.Clear();
            listStructureStyles.Items.Clear();
            foreach (NonTranslatableStyleMappingRule nonTranslatableStyleMappingRule in _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules)
            {
                if(nonTranslatableStyleMappingRule.TagProperty == TagProperty.Inline)
                {
                    listInlineStyles.Items.Add(nonTranslatableStyleMappingRule);
                }
                if (nonTranslatableStyleMappingRule.TagProperty == TagProperty.Structure)
                {
                    listStructureStyles.Items.Add(nonTranslatableStyleMappingRule);
                }
            }                     
        }

        /// <summary>
        /// Reapplies label43's resources from the "label43ForOds" key in place of the "label43" key
        /// used by InitializeComponent.
        /// </summary>
        public void ChangeOdsControlLabelText()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonTranslatableStyles));
            resources.ApplyResources(label43, "label43ForOds");
        }

        private void UpdateSettings()
        {           
            // The collection is cleared and refilled with structure rules first and inline rules
            // after, so its order follows the list boxes rather than the order it was loaded in.
            _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules.Clear();
            foreach (var styleEntery in listStructureStyles.Items)
            {
                _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules.Add(styleEntery as NonTranslatableStyleMappingRule);
            }
            foreach (var styleEntery in listInlineStyles.Items)
            {
                _userSettingsNonTranslatableStyles.NonTranslatableStyleMappingRules.Add(styleEntery as NonTranslatableStyleMappingRule);
            }
        }      
       
        private void EnableButtons()
        {
            // Add buttons need non-blank text and remove buttons need a selected item, since
            // SelectedIndex is -1 when nothing is selected.
            btnAddInlineStyle.Enabled = txtInlineStyle.Text.Trim().Length > 0;
            btnRemoveInlineStyle.Enabled = !(listInlineStyles.SelectedIndex == -1);
            btnAddStructureStyle.Enabled = txtStructureStyle.Text.Trim().Length > 0;
            btnRemoveStructureStyle.Enabled = !(listStructureStyles.SelectedIndex == -1);           
        }

        /// <summary>
        /// Compares the name against the StyleName of every rule in both lists, so one name can be
        /// listed as Inline or as Structure but not as both; string equality here is ordinal and
        /// case-sensitive.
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

        private void btnAddInlineStyle_Click(object sender, EventArgs e)
        {
            // The duplicate check uses the trimmed name; clearing the text box afterwards fires
            // TextChanged, which disables the add button again.
            if (!ItemExistInLists(txtInlineStyle.Text.Trim()))
            {
                listInlineStyles.Items.Add(new NonTranslatableStyleMappingRule(txtInlineStyle.Text, TagProperty.Inline));
                txtInlineStyle.Text = "";
                UpdateSettings();               
            }
        }

        private void listInlineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            setSelectedItemText(listInlineStyles, txtInlineStyle);
        }
        /// <summary>
        /// Copies the selected rule's display text into the text box, which also enables that
        /// side's add button; with no selection the text box is left unchanged.
        /// </summary>
        private void setSelectedItemText(ListBox listBox, TextBox textBox)
        {
            if (listBox.SelectedIndex != -1)
                textBox.Text = listBox.Items[listBox.SelectedIndex].ToString();
            EnableButtons();
        }

        private void txtInlineStyle_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void txtStructureStyle_TextChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private void NonTranslatableStyles_Load(object sender, EventArgs e)
        {
            EnableButtons();
        }

        /// <summary>
        /// After the removal the text box is cleared, the rule collection is rebuilt, and focus
        /// returns to the text box for the next entry.
        /// </summary>
        private void btnRemoveInlineStyle_Click(object sender, EventArgs e)
        {
            RemoveItemFromList(listInlineStyles, txtInlineStyle);
            txtInlineStyle.Text = "";
            UpdateSettings();
            txtInlineStyle.Focus();
        }

        private void RemoveItemFromList(ListBox listBox, TextBox textBox)
        {
            if (listBox.SelectedIndex != -1)
            {
                // Keeps the same position selected, or the one before it when the last item is
                // removed; with three items and index 2 selected, index 1 is selected afterwards,
                // and with index 0 selected, the former second item takes index 0.
                int itemIndexToSetSelected = listBox.SelectedIndex == listBox.Items.Count - 1 ? listBox.SelectedIndex - 1 : listBox.SelectedIndex;
                // Removing a lone item at index 0 gives -1 above, reset here to 0; the Count check
                // below then skips selection because the list is now empty.
                itemIndexToSetSelected = itemIndexToSetSelected == -1 ? 0 : itemIndexToSetSelected;
                listBox.Items.Remove(listBox.Items[listBox.SelectedIndex]);
                if (listBox.Items.Count > 0)
                {
                    // Selecting fires the list's SelectedIndexChanged handler, which fills the
                    // text box with that rule's text; the lines after this block clear it again.
                    listBox.SetSelected(itemIndexToSetSelected, true);
                }
            }
            textBox.Text = "";
            EnableButtons();
        }

        private void btnAddStructureStyle_Click(object sender, EventArgs e)
        {
            if (!ItemExistInLists(txtStructureStyle.Text.Trim()))
            {
                listStructureStyles.Items.Add(new NonTranslatableStyleMappingRule(txtStructureStyle.Text, TagProperty.Structure));
                txtStructureStyle.Text = "";                
                UpdateSettings();               
            }
        }

        private void btnRemoveStructureStyle_Click(object sender, EventArgs e)
        {
            RemoveItemFromList(listStructureStyles, txtStructureStyle);
            txtStructureStyle.Text = "";
            UpdateSettings();            
            txtStructureStyle.Focus();
        }

        private void listStructureStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            setSelectedItemText(listStructureStyles, txtStructureStyle);
        }

        /// <summary>
        /// Assigning an object repopulates both lists at once; the getter returns the same object
        /// that add and remove edit.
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

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupDocStyles;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Button btnRemoveInlineStyle;
        private System.Windows.Forms.ListBox listInlineStyles;
        private System.Windows.Forms.Button btnAddInlineStyle;
        private System.Windows.Forms.TextBox txtInlineStyle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtStructureStyle;
        private System.Windows.Forms.Button btnRemoveStructureStyle;
        private System.Windows.Forms.ListBox listStructureStyles;
        private System.Windows.Forms.Button btnAddStructureStyle;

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
    }
}
