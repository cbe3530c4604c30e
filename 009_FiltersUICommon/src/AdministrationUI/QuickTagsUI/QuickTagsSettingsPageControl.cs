/*
 * Shows a settings object's list of quick inserts in a read-only grid, and lets the user add, edit
 * and remove entries through a dialog and three buttons. Assigning Settings reloads the grid. Each
 * entry becomes one DataTable row, and the same entry is kept at the same index in a parallel
 * list, so a grid row index finds its settings object. Add and remove change both the grid and the
 * settings' QuickInserts collection, edit refreshes the row from the entry given to the dialog,
 * and button state follows the grid selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.Core.Settings;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Filters.UI.Common.AdministrationUI.QuickTagsUI
{
    public class QuickTagsSettingsPageControl : UserControl, IFileTypeSettingsAware<QuickInsertsSettings>
    {
        #region Private Fields
        /// <summary>
        /// Backing table bound to the grid; its rows are filled only by AddRow and UpdateRow, never
        /// by typing in the grid.
        /// </summary>
        private readonly DataTable _dataSource = new DataTable();
        /// <summary>
        /// Parallel to _dataSource.Rows: index i here is the settings object shown in row i, so
        /// every add or remove must touch both lists at the same index.
        /// </summary>
        private readonly List<QuickInsertSettings> _rowsTag = new List<QuickInsertSettings>();
        private QuickInsertsSettings _settings;
        /// <summary>
        /// Counts CurrentCellChanged events, so the first few changes can be ignored.
        /// </summary>
        private int _updateCount;
        private bool _allowEdit;

        private IContainer components;
        private TableLayoutPanel _tableLayoutPanel;
        private GroupBox _quickTagsGroupBox;
        private Button _addButton;
        private Button _editButton;
        private Button _removeButton;
        private DataGridView _grid;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnDescription;
        private DataGridViewCheckBoxColumn ColumnToolbar;
        private DataGridViewTextBoxColumn ColumnContent;
        #endregion

        #region UserControl

        public QuickTagsSettingsPageControl()
        {
            ShowTags = false;
            // Must run before the column setup below, because the designer creates the column and
            // grid objects used there.
            InitializeComponent();

            _dataSource.Columns.Add(@"Name");
            _dataSource.Columns.Add(@"Description");
            _dataSource.Columns.Add(@"Toolbar");
            _dataSource.Columns.Add(@"Content");

            ColumnName.DataPropertyName = @"Name";
            ColumnDescription.DataPropertyName = @"Description";
            ColumnToolbar.DataPropertyName = @"Toolbar";
            ColumnContent.DataPropertyName = @"Content";

            // Off, so the grid keeps only the four designer columns and binds them through
            // DataPropertyName instead of generating its own from the table.
            _grid.AutoGenerateColumns = false;
            _grid.DataSource = _dataSource;

            ColumnName.ReadOnly        = true;
            ColumnDescription.ReadOnly = true;
            ColumnToolbar.ReadOnly     = true;
            ColumnContent.ReadOnly     = true;

            // Runs after InitializeComponent, so these captions replace any header text the
            // resources applied.
            SetHeaderCaptions();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the header captions.
        /// </summary>
        private void SetHeaderCaptions()
        {
            ColumnName.HeaderText = StringResources.QuickTagsSettingsPageControl_NameHeaderCaption;
            ColumnDescription.HeaderText = StringResources.QuickTagsSettingsPageControl_DescriptionHeaderCaption;
            ColumnToolbar.HeaderText = StringResources.QuickTagsSettingsPageControl_ShowOnToolBarHeaderCaption;
            ColumnContent.HeaderText = StringResources.QuickTagsSettingsPageControl_CommandIdHeaderContent;
        }

        public void UpdateControl()
        {
            // Both lists are cleared together to keep their indexes aligned; with null settings
            // the grid stays empty.
            _dataSource.Rows.Clear();
            _rowsTag.Clear();

            if (_settings != null)
            {
                foreach (var quickInsert in _settings.QuickInserts)
                {
                    AddRow(quickInsert);
                }
            }

            UpdateButtons();
        }

        public bool AllowEdit { 
            get => _allowEdit;
            set
            {
                _allowEdit = value;
                // Only visibility changes here; whether a visible button is enabled is still
                // decided by UpdateButtons from the selection.
                _addButton.Visible = _editButton.Visible = _removeButton.Visible = _allowEdit;
            }
        }

        #endregion

        public IElementInfo[] Elements { get; set; }

        public bool ShowTags { get; set; }

        #region Event Handlers

        private void AddButtonClick(object sender, EventArgs e)
        {

            using (var dialog = new AddEditQuickInsertDialog())
            {
                dialog.ShowTags = ShowTags;
                // Elements and ShowTags are passed through to the dialog unchanged; this control
                // does not read them itself.
                dialog.Elements = Elements; 
                dialog.Text = StringResources.AddEditQuickTagDialog_Title_Add;
                dialog.ParentCollection = _rowsTag;

                var quickInsert = new QuickInsertSettings();
                dialog.QuickInsert = quickInsert;

                // The entry reaches the grid and the settings only on OK; on cancel the new object
                // is dropped.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    AddRow(quickInsert);
                    _settings.QuickInserts.Add(quickInsert);
                }
            }

            var bundle = SettingsUtil.CreateSettingsBundle(null);
            this.Settings.SaveToSettingsBundle(bundle, "test");

            GetXmlStringFromXmlSettingsBundle(bundle);
            var bundle2 = SettingsUtil.CreateJsonSettingsBundle(null);
            this.Settings.SaveToSettingsBundle(bundle2, "teest");
            SettingsUtil.SerializeJsonSettingsBundle(bundle2);
        }

        private static string GetXmlStringFromXmlSettingsBundle(ISettingsBundle settingsBundle)
        {
            StringBuilder stringBuilder = new StringBuilder();

            XmlWriterSettings settings = new XmlWriterSettings() { Indent = true };
            // The writer is disposed before the builder is read, so its buffered output has been
            // flushed into the string.
            using (XmlWriter writer = XmlWriter.Create(stringBuilder, settings))
            {
                SettingsUtil.SerializeSettingsBundle(writer, settingsBundle);
            }

            return stringBuilder.ToString();
        }

        private void EditButtonClick(object sender, EventArgs e)
        {
            using (var dialog = new AddEditQuickInsertDialog())
            {
                dialog.ShowTags = ShowTags;
                dialog.Elements = Elements;
                dialog.Text = StringResources.AddEditQuickTagDialog_Title_Edit;
                dialog.ParentCollection = _rowsTag;
    
                // Edit is enabled only when exactly one row is selected, so index 0 is that row,
                // and the parallel list gives its entry.
                var selectedRowIndex = _grid.SelectedRows[0].Index;
                var editableQuickInsert = _rowsTag[selectedRowIndex];

                dialog.QuickInsert = editableQuickInsert;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The row is refreshed from the same object the dialog was given, so the grid
                    // shows any change made to that object.
                    UpdateRow(_dataSource.Rows[selectedRowIndex], editableQuickInsert);

                    _rowsTag[selectedRowIndex] = editableQuickInsert;
                }
            }
        }

        private void RemoveButtonClick(object sender, EventArgs e)
        {
            string message = _grid.SelectedRows.Count > 1 ? StringResources.QuickTagsSettingsPageControl_DeleteConfirmation_Multiple : StringResources.QuickTagsSettingsPageControl_DeleteConfirmation;
            if (MessageBox.Show(message, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (DataGridViewRow selectedRow in _grid.SelectedRows)
                {
                    var rowIndex = selectedRow.Index;
                    if (_settings != null)
                    {
                        QuickInsertSettings quickInsert = _rowsTag[rowIndex];
                        _settings.QuickInserts.Remove(quickInsert);
                        _dataSource.Rows.RemoveAt(rowIndex);
                        _rowsTag.RemoveAt(rowIndex);
                    }
                }

                // After deletion, if rows remain but none is selected, the first row is made
                // current and selected, so the buttons can be enabled again.
                if (_grid.SelectedRows.Count == 0 && _grid.Rows.Count > 0)
                {
                    _grid.CurrentCell = _grid.Rows[0].Cells[0];
                    _grid.CurrentCell.Selected = true;
                }

                UpdateButtons();
            }          
        }
        #endregion


        public QuickInsertsSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                // Setting the property reloads the grid and the parallel list from the new value.
                UpdateControl();
            }
        }

        private void AddRow(QuickInsertSettings qiSettings)
        {
            // The blank row is added before the list entry and then filled, so the new row and its
            // entry share the same index.
            DataRow row = _dataSource.Rows.Add();
            _rowsTag.Add(qiSettings);
            UpdateRow(row, qiSettings);
            UpdateButtons();
        }

        private static void UpdateRow(DataRow row, QuickInsertSettings qiSettings)
        {
            row[@"Name"]        = qiSettings.CommandName;
            row[@"Description"] = qiSettings.Description;
            row[@"ToolBar"]     = qiSettings.DisplayOnToolbar;
            // The Content column shows the markup's string form, not the object.
            row[@"Content"]     = qiSettings.Markup.ToString();
        }

        private void UpdateButtons()
        {
            // Edit needs exactly one selected row; remove accepts one or more. For example, two
            // selected rows enable only remove.
            _editButton.Enabled   = _grid.SelectedRows.Count == 1;
            _removeButton.Enabled = _grid.SelectedRows.Count > 0;
        }

        private void GridCurrentCellChanged(object sender, EventArgs e)
        {
            // The calls with counts 0, 1 and 2 do nothing; the buttons refresh from the fourth
            // change on.
            if (_updateCount > 2)
            {
                UpdateButtons();
            }
            _updateCount++;
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Full-row selection makes SelectedRows follow whole rows, which the buttons and handlers
        /// depend on. Column sizing is set to Fill, and user add, delete and resize are turned off.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(QuickTagsSettingsPageControl));
            _tableLayoutPanel = new TableLayoutPanel();
            _addButton = new Button();
            _editButton = new Button();
            _removeButton = new Button();
            _grid = new DataGridView();
            _quickTagsGroupBox = new GroupBox();
            ColumnName = new DataGridViewTextBoxColumn();
            ColumnDescription = new DataGridViewTextBoxColumn();
            ColumnToolbar = new DataGridViewCheckBoxColumn();
            ColumnContent = new DataGridViewTextBoxColumn();
            _tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)_grid).BeginInit();
            _quickTagsGroupBox.SuspendLayout();
            SuspendLayout();

            // _tableLayoutPanel
            resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
            _tableLayoutPanel.Controls.Add(_addButton, 0, 1);
            _tableLayoutPanel.Controls.Add(_editButton, 1, 1);
            _tableLayoutPanel.Controls.Add(_removeButton, 2, 1);
            _tableLayoutPanel.Controls.Add(_grid, 0, 0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";

            // _addButton
            resources.ApplyResources(_addButton, "_addButton");
            _addButton.Name = "_addButton";
            _addButton.UseVisualStyleBackColor = true;
            _addButton.Click += AddButtonClick;

            // _editButton
            resources.ApplyResources(_editButton, "_editButton");
            _editButton.Name = "_editButton";
            _editButton.UseVisualStyleBackColor = true;
            _editButton.Click += EditButtonClick;

            // _removeButton
            resources.ApplyResources(_removeButton, "_removeButton");
            _removeButton.Name = "_removeButton";
            _removeButton.UseVisualStyleBackColor = true;
            _removeButton.Click += RemoveButtonClick;

            // _grid
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToResizeColumns = false;
            _grid.AllowUserToResizeRows = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _grid.Columns.AddRange(new DataGridViewColumn[] { ColumnName, ColumnDescription, ColumnToolbar, ColumnContent });
            _tableLayoutPanel.SetColumnSpan(_grid, 4);
            resources.ApplyResources(_grid, "_grid");
            _grid.GridColor = SystemColors.Control;
            _grid.Name = "_grid";
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.ShowCellToolTips = false;
            _grid.ShowEditingIcon = false;
            _grid.ShowRowErrors = false;
            _grid.CurrentCellChanged += GridCurrentCellChanged;

            // _quickTagsGroupBox
            _quickTagsGroupBox.Controls.Add(_tableLayoutPanel);
            resources.ApplyResources(_quickTagsGroupBox, "_quickTagsGroupBox");
            _quickTagsGroupBox.Name = "_quickTagsGroupBox";
            _quickTagsGroupBox.TabStop = false;

            // ColumnName
            resources.ApplyResources(ColumnName, "ColumnName");
            ColumnName.Name = "ColumnName";
            ColumnName.ReadOnly = true;
            ColumnName.SortMode = DataGridViewColumnSortMode.NotSortable;

            // ColumnDescription
            resources.ApplyResources(ColumnDescription, "ColumnDescription");
            ColumnDescription.Name = "ColumnDescription";
            ColumnDescription.ReadOnly = true;
            ColumnDescription.SortMode = DataGridViewColumnSortMode.NotSortable;

            // ColumnToolbar
            resources.ApplyResources(ColumnToolbar, "ColumnToolbar");
            ColumnToolbar.Name = "ColumnToolbar";
            ColumnToolbar.ReadOnly = true;

            // ColumnContent
            resources.ApplyResources(ColumnContent, "ColumnContent");
            ColumnContent.Name = "ColumnContent";
            ColumnContent.ReadOnly = true;
            ColumnContent.SortMode = DataGridViewColumnSortMode.NotSortable;

            // QuickTagsSettingsPageControl
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_quickTagsGroupBox);
            Name = "QuickTagsSettingsPageControl";
            _tableLayoutPanel.ResumeLayout(false);
            _tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)_grid).EndInit();
            _quickTagsGroupBox.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
