/*
 * A WinForms control that edits HtmlDetectionSettings as a two-column list of rules, root element
 * names and doctype declarations. Add and Remove change the settings' lists directly, then
 * UpdateUI rebuilds every row from them. The constructor that takes a bundle and an ImportControl
 * hooks the wizard's delegates, which replace, extend or merge into the current settings and
 * redraw. Save writes to the bundle only when one was given.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Html.Template;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Detection;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Html.Detection
{
    /// <summary>
    /// How a file is recognized as of this file type: its document element names and doctype declarations, one row
    /// each; rows are added (type and value) and removed. In the new file type wizard it also takes the predefined
    /// HTML 4 / HTML 5 rules and the root elements of the imported files.
    /// </summary>
    public class DetectionMechanismSettingsControl : UserControl, IFileTypeDefinitionConfiguringControl, IFileTypeSettingsAware<HtmlDetectionSettings>
    {
        /// <summary>
        /// Null when built with the parameterless constructor; Save then returns false.
        /// </summary>
        private readonly ISettingsBundle _settingsBundle;
        private HtmlDetectionSettings _settings;
        private FileTypeDefinitionId _fileTypeDefinitionId;
        private ListView _rulesListView;
        private ComboBox _typeComboBox;
        private TextBox _valueTextBox;
        private Button _addButton;
        private Button _removeButton;

        public DetectionMechanismSettingsControl()
        {
            InitializeComponent();
            // Item order matters: index 0 means root element and index 1 means doctype, as
            // _addButton_Click assumes.
            _typeComboBox.Items.AddRange(new object[] { StringResources.DetectionRootElementType, StringResources.DetectionDoctypeDeclarationType });
            _typeComboBox.SelectedIndex = 0;
        }

        public DetectionMechanismSettingsControl(ISettingsBundle settingsBundle, ImportControl importControl)
            : this()
        {
            _settingsBundle = settingsBundle;
            _settings = new HtmlDetectionSettings();

            // Replaces the settings object instead of emptying its lists, and UpdateUI then drops
            // every row tied to the old lists.
            importControl.ClearDetectionSettings = () =>
            {
                _settings = new HtmlDetectionSettings();
                UpdateUI();
                return true;
            };
            importControl.PopulateHtml4DefaultDetectionSettings = () =>
            {
                // Adds to the current settings rather than replacing them.
                _settings.PopulateHtml4Defaults();
                UpdateUI();
                return true;
            };
            importControl.PopulateHtml5DefaultDetectionSettings = () =>
            {
                _settings.PopulateHtml5Defaults();
                UpdateUI();
                return true;
            };
            importControl.MapRootElements = rootNames =>
            {
                // Only names not already present are added. For example, existing [html] plus
                // imported [html, body] gives [html, body].
                foreach (var rootName in rootNames.Where(name => !_settings.RootElementNames.Contains(name)))
                {
                    _settings.RootElementNames.Add(rootName);
                }
                UpdateUI();
            };
            UpdateUI();
        }

        public HtmlDetectionSettings Settings
        {
            get => _settings;
            set
            {
                // The control edits this same object in place, so the getter returns the live
                // settings.
                _settings = value;
                UpdateUI();
            }
        }

        public FileTypeDefinitionId FileTypeDefintionId { set => _fileTypeDefinitionId = value; }

        public bool Save()
        {
            if (_settingsBundle == null)
            {
                return false;
            }

            // Needs FileTypeDefintionId set beforehand.
            _settings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
            return true;
        }

        /// <summary>
        /// Rows and settings change together, so the rows are the settings at all times.
        /// </summary>
        internal void UpdateUI()
        {
            // Each row's Tag is the list it came from, so Remove knows which list to take it out
            // of.
            _rulesListView.Items.Clear();
            foreach (var rootName in _settings.RootElementNames)
            {
                _rulesListView.Items.Add(new ListViewItem(new[] { StringResources.DetectionRootElementType, rootName }) { Tag = _settings.RootElementNames });
            }
            foreach (var docType in _settings.DocTypes)
            {
                _rulesListView.Items.Add(new ListViewItem(new[] { StringResources.DetectionDoctypeDeclarationType, docType }) { Tag = _settings.DocTypes });
            }
            // Clearing the rows clears the selection, so Remove stays disabled until a row is
            // selected again.
            _removeButton.Enabled = false;
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            var value = _valueTextBox.Text.Trim();
            // Chosen by combo index: 0 means root element names, 1 means doctypes.
            var list = _typeComboBox.SelectedIndex == 0 ? _settings.RootElementNames : _settings.DocTypes;
            if (value.Length == 0)
            {
                return;
            }
            // The duplicate check covers only the chosen list, so the same text may appear both as
            // a root element and as a doctype.
            if (list.Contains(value))
            {
                MessageBox.Show(this, string.Format(StringResources.FileSnifferRootElementNameAlreadyExists, value), StringResources.DetectionErrorDetectedInInputTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            list.Add(value);
            // The box is cleared only after a value has been added.
            _valueTextBox.Text = string.Empty;
            UpdateUI();
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            // Only the settings lists change inside the loop; the rows are rebuilt afterwards by
            // UpdateUI.
            foreach (ListViewItem item in _rulesListView.SelectedItems)
            {
                ((ObservableList<string>)item.Tag).Remove(item.SubItems[1].Text);
            }
            UpdateUI();
        }

        private void _rulesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remove is enabled only while at least one row is selected.
            _removeButton.Enabled = _rulesListView.SelectedItems.Count > 0;
        }

        private void InitializeComponent()
        {
            _rulesListView = new ListView();
            _typeComboBox = new ComboBox();
            _valueTextBox = new TextBox();
            _addButton = new Button();
            _removeButton = new Button();
            SuspendLayout();
            // _rulesListView
            _rulesListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _rulesListView.Columns.Add(StringResources.DetectionTypeColumnName, 140);
            _rulesListView.Columns.Add(StringResources.ParserRulesRuleColumn, 320);
            _rulesListView.FullRowSelect = true;
            _rulesListView.HideSelection = false;
            _rulesListView.Location = new System.Drawing.Point(8, 8);
            _rulesListView.Name = "_rulesListView";
            _rulesListView.Size = new System.Drawing.Size(484, 312);
            _rulesListView.View = View.Details;
            _rulesListView.SelectedIndexChanged += _rulesListView_SelectedIndexChanged;
            // _typeComboBox
            _typeComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _typeComboBox.Location = new System.Drawing.Point(8, 330);
            _typeComboBox.Name = "_typeComboBox";
            _typeComboBox.Size = new System.Drawing.Size(140, 21);
            // _valueTextBox
            _valueTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _valueTextBox.Location = new System.Drawing.Point(156, 330);
            _valueTextBox.Name = "_valueTextBox";
            _valueTextBox.Size = new System.Drawing.Size(174, 20);
            // _addButton
            _addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _addButton.Location = new System.Drawing.Point(336, 328);
            _addButton.Name = "_addButton";
            _addButton.Text = "Add";
            _addButton.Click += _addButton_Click;
            // _removeButton
            _removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _removeButton.Location = new System.Drawing.Point(417, 328);
            _removeButton.Name = "_removeButton";
            _removeButton.Text = "Remove";
            _removeButton.Click += _removeButton_Click;
            // DetectionMechanismSettingsControl
            Controls.Add(_rulesListView);
            Controls.Add(_typeComboBox);
            Controls.Add(_valueTextBox);
            Controls.Add(_addButton);
            Controls.Add(_removeButton);
            Name = "DetectionMechanismSettingsControl";
            Size = new System.Drawing.Size(500, 360);
            ResumeLayout(false);
        }
    }
}
