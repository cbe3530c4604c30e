/*
 * Edits the list of paragraph-style-to-context mapping rules in a DocumentStructureSettings
 * object. Assigning Settings fills the list view with one StyleMapper row per rule, in rule order,
 * and the buttons then change the rows. Most actions afterwards rebuild the whole rule list from
 * the rows through UpdateSettings, so row order becomes rule order, while adding appends a single
 * rule directly. Style names can also be imported from the Resources/Styles.xml entry of a zip
 * file the user picks.
 */
using Garletor.FileTypeSupport.Filters.Idml;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Filters.UI.Common.Shared;

namespace Filters.UI.Idml
{
    public class DocumentStructureControl : UserControl, Garletor.FileTypeSupport.Framework.Core.Settings.IFileTypeSettingsAware<DocumentStructureSettings>
    {
        #region IFileTypeSettingsAware Members

        DocumentStructureSettings _settings;
        public DocumentStructureSettings Settings
        {
            get { return _settings; }
            // UpdateControl runs before EnableButtons so the button states reflect the newly
            // loaded rows.
            set { _settings = value; UpdateControl(); EnableButtons(); }
        }

        #endregion

        private IContainer components;
        private GroupBox groupBox1;
        private Button b_RemoveStyle;
        private Button b_AddStyle;
        private ListView lv_Mapping;
        private ColumnHeader stylename;
        private ColumnHeader contextname;
        private Button b_Clear;
        private Button b_Import;
        private Button b_Edit;
        private TableLayoutPanel tableLayoutPanel1;
        private OpenFileDialog openFileDialog1;

        public DocumentStructureControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// List order follows rule order.
        /// </summary>
        public void UpdateControl()
        {
            lv_Mapping.Items.Clear();
            // Rows are rebuilt from scratch so the view mirrors the rules; StyleMapper takes the
            // context key first and the style name second.
            foreach (ParagraphStyleMappingRule mrule in _settings.ParagraphStyleMappingRules)
            {
                lv_Mapping.Items.Add(new StyleMapper(mrule.ContextType, mrule.ParagraphStyleName));
            }
        }

        private void b_RemoveStyle_Click(object sender, EventArgs e)
        {
            // Only rows leave here; UpdateSettings afterwards rewrites the rules from the rows
            // that remain.
            foreach (ListViewItem item in lv_Mapping.SelectedItems)
            {
                item.Remove();
            }
            EnableButtons();
            UpdateSettings();
        }

        private void b_AddStyle_Click(object sender, EventArgs e)
        {
            AddStyle dlg = new AddStyle();
            dlg.Text = StringResources.Dialog_Title_Add;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A null result or a style name already listed leaves both the rows and the rules
                // untouched.
                if (dlg.ActualMapping!=null && IsUnique(dlg.ActualMapping))
                {
                    lv_Mapping.Items.Add(dlg.ActualMapping);
                    // Appends one rule instead of calling UpdateSettings; the rule constructor
                    // takes the style name first, the reverse of StyleMapper.
                    _settings.ParagraphStyleMappingRules.Add(new ParagraphStyleMappingRule(dlg.ActualMapping.StyleName, dlg.ActualMapping.ContextKey));
                }
            }
            EnableButtons();
        }

        /// <summary>
        /// Compares only style names with ordinal, case-sensitive equality, so "Body" and "body"
        /// count as different and the context plays no part.
        /// </summary>
        private bool IsUnique(StyleMapper newitem)
        {
            bool result = true;
            foreach (StyleMapper item in lv_Mapping.Items)
            {
                if (item.StyleName == newitem.StyleName)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        private void b_Clear_Click(object sender, EventArgs e)
        {
            lv_Mapping.Items.Clear();
            EnableButtons();
            UpdateSettings();
        }

        private void lv_Mapping_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        /// <summary>
        /// Clear needs at least one row, and Edit and Remove need a selection, which is what lets
        /// b_Edit_Click read SelectedItems[0] directly.
        /// </summary>
        private void EnableButtons()
        {
            //Clear button
            b_Clear.Enabled = (lv_Mapping.Items.Count > 0);

            //Edit and Remove buttons
            if (lv_Mapping.SelectedItems.Count > 0)
            {
                b_Edit.Enabled = true;
                b_RemoveStyle.Enabled = true;
            }
            else
            {
                b_Edit.Enabled = false;
                b_RemoveStyle.Enabled = false;
            }
        }

        private void lv_Mapping_Resize(object sender, EventArgs e)
        {
            // The style column takes half the width; -2 makes ListView size the last column to
            // fill what is left.
            lv_Mapping.Columns[0].Width = lv_Mapping.Width / 2;
            lv_Mapping.Columns[1].Width = -2;
        }

        private void b_Edit_Click(object sender, EventArgs e)
        {
            StyleMapper item = (StyleMapper)lv_Mapping.SelectedItems[0];
            AddStyle dlg = new AddStyle(item);
            dlg.Text = StringResources.Dialog_Title_Edit;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.ActualMapping != null)
                {
                    // Removing and reinserting at the same index replaces the row in place, so the
                    // rule keeps its position once UpdateSettings rebuilds the list.
                    int index = lv_Mapping.SelectedItems[0].Index;
                    lv_Mapping.Items.RemoveAt(index);
                    lv_Mapping.Items.Insert(index, dlg.ActualMapping);
                }
            }
            EnableButtons();
            UpdateSettings();
        }

        private void b_Import_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(openFileDialog1.FileName))
                {
                    return;
                }
                ZipFile zip = new ZipFile(openFileDialog1.FileName);
                // Resources/Styles.xml is the only entry read; if it is absent the file is closed
                // and nothing changes.
                ZipEntry zipEntry = zip.GetEntry(@"Resources/Styles.xml");
                if (zipEntry == null)
                {
                    zip.Close();
                    return;
                }
                using (System.IO.Stream idmlStream = zip.GetInputStream(zipEntry))
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, references to external DTDs or entities in the file are
                    // not fetched.
                    document.XmlResolver = null;
                    document.Load(idmlStream);
                    // Matches ParagraphStyle elements at any depth. Every imported style maps to
                    // the garletor:paragraph context, and names already listed keep their existing
                    // mapping.
                    XmlNodeList list = document.SelectNodes(@"//ParagraphStyle");
                    foreach (XmlNode node in list)
                    {
                        // Elements without attributes are skipped; the rest supply the style name
                        // from their Name attribute.
                        if (node.Attributes.Count > 0)
                        {
                            StyleMapper stylemapper = new StyleMapper(@"garletor:paragraph", node.Attributes["Name"].Value);
                            if (IsUnique(stylemapper))
                            {
                                lv_Mapping.Items.Add(stylemapper);
                            }
                        }
                    }
                }
                zip.Close();
                UpdateSettings();
            }
        }

        /// <summary>
        /// Clears and refills the rules from the rows top to bottom, so the rule list ends up
        /// matching the view exactly and in the same order.
        /// </summary>
        private void UpdateSettings()
        {
            _settings.ParagraphStyleMappingRules.Clear();
            foreach (StyleMapper item in lv_Mapping.Items)
            {
                _settings.ParagraphStyleMappingRules.Add(new ParagraphStyleMappingRule(item.StyleName, item.ContextKey));
            }
        }

        private void lv_Mapping_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on empty space leaves no selection; otherwise this repeats the Edit
            // button's work.
            if (lv_Mapping.SelectedItems.Count == 0)
            {
                return;
            }
            StyleMapper item = (StyleMapper)lv_Mapping.SelectedItems[0];
            AddStyle dlg = new AddStyle(item);
            dlg.Text = StringResources.Dialog_Title_Edit;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (dlg.ActualMapping != null)
                {
                    int index = lv_Mapping.SelectedItems[0].Index;
                    lv_Mapping.Items.RemoveAt(index);
                    lv_Mapping.Items.Insert(index, dlg.ActualMapping);
                }
            }
            EnableButtons();
            UpdateSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Places the list view in the first column across five rows, stacks the five buttons
        /// beside it, and attaches the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentStructureControl));
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lv_Mapping = new ListView();
            this.stylename = new ColumnHeader();
            this.contextname = new ColumnHeader();
            this.b_Clear = new Button();
            this.b_Edit = new Button();
            this.b_Import = new Button();
            this.b_AddStyle = new Button();
            this.b_RemoveStyle = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lv_Mapping, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.b_Clear, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.b_Edit, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.b_Import, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.b_AddStyle, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.b_RemoveStyle, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lv_Mapping
            // 
            resources.ApplyResources(this.lv_Mapping, "lv_Mapping");
            this.lv_Mapping.Columns.AddRange(new ColumnHeader[] {
                this.stylename,
                this.contextname});
            this.lv_Mapping.FullRowSelect = true;
            this.lv_Mapping.GridLines = true;
            this.lv_Mapping.HideSelection = false;
            this.lv_Mapping.Name = "lv_Mapping";
            this.tableLayoutPanel1.SetRowSpan(this.lv_Mapping, 5);
            this.lv_Mapping.UseCompatibleStateImageBehavior = false;
            this.lv_Mapping.View = View.Details;
            this.lv_Mapping.SelectedIndexChanged += new EventHandler(this.lv_Mapping_SelectedIndexChanged);
            this.lv_Mapping.MouseDoubleClick += new MouseEventHandler(this.lv_Mapping_MouseDoubleClick);
            this.lv_Mapping.Resize += new EventHandler(this.lv_Mapping_Resize);
            // 
            // stylename
            // 
            resources.ApplyResources(this.stylename, "stylename");
            // 
            // contextname
            // 
            resources.ApplyResources(this.contextname, "contextname");
            // 
            // b_Clear
            // 
            resources.ApplyResources(this.b_Clear, "b_Clear");
            this.b_Clear.Name = "b_Clear";
            this.b_Clear.UseVisualStyleBackColor = true;
            this.b_Clear.Click += new EventHandler(this.b_Clear_Click);
            // 
            // b_Edit
            // 
            resources.ApplyResources(this.b_Edit, "b_Edit");
            this.b_Edit.Name = "b_Edit";
            this.b_Edit.UseVisualStyleBackColor = true;
            this.b_Edit.Click += new EventHandler(this.b_Edit_Click);
            // 
            // b_Import
            // 
            resources.ApplyResources(this.b_Import, "b_Import");
            this.b_Import.Name = "b_Import";
            this.b_Import.UseVisualStyleBackColor = true;
            this.b_Import.Click += new EventHandler(this.b_Import_Click);
            // 
            // b_AddStyle
            // 
            resources.ApplyResources(this.b_AddStyle, "b_AddStyle");
            this.b_AddStyle.Name = "b_AddStyle";
            this.b_AddStyle.UseVisualStyleBackColor = true;
            this.b_AddStyle.Click += new EventHandler(this.b_AddStyle_Click);
            // 
            // b_RemoveStyle
            // 
            resources.ApplyResources(this.b_RemoveStyle, "b_RemoveStyle");
            this.b_RemoveStyle.Name = "b_RemoveStyle";
            this.b_RemoveStyle.UseVisualStyleBackColor = true;
            this.b_RemoveStyle.Click += new EventHandler(this.b_RemoveStyle_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // DocumentStructureControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DocumentStructureControl";
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
