/*
 * Edits a ValidationSettings object through Windows Forms controls. Assigning Settings runs
 * UpdateUI, which rebuilds both list boxes from DependencyFiles and sets the check boxes and radio
 * buttons; UpdateSettings later copies only those flags back. Schema files take another path: the
 * add and remove handlers change _settings.DependencyFiles at once and mirror each change in
 * _listBox_SchemaFiles for non-master files or _listBox_MasterSchemaFiles for master files. Lists
 * show bare file names, or directory plus name when the bare name is already listed, and the
 * remove handlers match entries by that same form. Settings must be assigned before the add or
 * remove handlers or UpdateSettings run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xml2.Validation
{
    public partial class ValidationUserControl : UserControl, IFileTypeSettingsAware<ValidationSettings>
    {
              
        /// <summary>
        /// The object edited in place: file additions and removals reach it immediately, while
        /// check box and radio values reach it only through UpdateSettings.
        /// </summary>
        private ValidationSettings _settings;

        public ValidationSettings Settings
        {
            get { return _settings; }
            // Assigning refreshes the controls at once; assigning null leaves them as they were,
            // because UpdateUI returns early on null.
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Sets the state shown until Settings is assigned: the master list, its buttons and both
        /// radio buttons start disabled, matching an unchecked manual-schema box.
        /// </summary>
        public ValidationUserControl()
        {
            InitializeComponent();
            _checkBox_TreatAllWarningsAsParseErrors.Checked = false;
            _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Checked = false;

            _radioButton_ApplyOverridesForAllDocuments.Checked = true;
            _radioButton_ApplyOverridesForAllDocuments.Enabled = false;
            _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Enabled = false;

            _button_AddSchemaLocation.Enabled = true;
            _button_RemoveSchemaLocation.Enabled = false;
            _button_Add_Master.Enabled = false;
            _button_Remove_Master.Enabled = false;
            _listBox_SchemaFiles.Enabled = true;
            _listBox_MasterSchemaFiles.Enabled = false;
            _checkBox_ManuallySpecifySchema.Checked = false;
            _checkBox_ValidateDuringFileDetection.Checked = true;
            _checkBox_ValidateDuringTranslation.Checked = true;
        }

        /// <summary>
        /// Returns false only when manual schema is on, the master list is empty and the user
        /// answers No; answering Yes accepts an empty master list.
        /// </summary>
        public bool ValidateInput()
        {
            if (_checkBox_ManuallySpecifySchema.Checked && (_listBox_MasterSchemaFiles.Items.Count == 0))
            {
                var result = MessageBox.Show(ValidationUIResources.NoSchemasSpecified, ValidationUIResources.NoSchemasSpecifiedTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result == DialogResult.No)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Clears and refills both lists on every call, so repeated calls never pile up entries;
        /// only bare names are shown here, so two files named s.xsd in different folders both
        /// appear as "s.xsd".
        /// </summary>
        public void UpdateUI()
        {
            if (_settings == null)
                return;

            _listBox_MasterSchemaFiles.Items.Clear();
            _listBox_SchemaFiles.Items.Clear();
            _listBox_SchemaFiles.Enabled = true;

            foreach (var schema in _settings.DependencyFiles)
            {
                if (schema.IsMasterFile)
                {
                    _listBox_MasterSchemaFiles.Items.Add(Path.GetFileName(schema.Filename));
                }
                else
                {
                    _listBox_SchemaFiles.Items.Add(Path.GetFileName(schema.Filename));
                }
            }

            // Setting Checked fires the matching CheckedChanged handler when the value changes,
            // which updates the enabled state of the dependent controls.
            _checkBox_ValidateDuringFileDetection.Checked = _settings.ValidateDuringFileDetection;
            _checkBox_TreatAllWarningsAsParseErrors.Checked = _settings.TreatAllWarningsAsParseErrors;
            _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Checked = _settings.ReportWarningIfNoDTDOrSchemaFound;
            _checkBox_ManuallySpecifySchema.Checked = _settings.ManuallySpecifySchema;
            _checkBox_ValidateDuringTranslation.Checked = _settings.ValidateDuringTranslation;

            // Both radio buttons sit in the same panel, so checking one clears the other and
            // exactly one choice is read back later.
            if (_settings.ApplySchemaOverride)
                _radioButton_ApplyOverridesForAllDocuments.Checked = true;
            else
                _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Checked = true;
        }

        /// <summary>
        /// Copies only flags; dependency files are already in _settings. ApplySchemaOverride
        /// becomes true only when the apply-for-all radio button is checked.
        /// </summary>
        public void UpdateSettings()
        {
            _settings.ValidateDuringFileDetection = _checkBox_ValidateDuringFileDetection.Checked;
            _settings.TreatAllWarningsAsParseErrors = _checkBox_TreatAllWarningsAsParseErrors.Checked;
            _settings.ReportWarningIfNoDTDOrSchemaFound = _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Checked;
            _settings.ManuallySpecifySchema = _checkBox_ManuallySpecifySchema.Checked;
            _settings.ValidateDuringTranslation = _checkBox_ValidateDuringTranslation.Checked;
            _settings.ApplySchemaOverride = _radioButton_ApplyOverridesForAllDocuments.Checked;
        }

        /// <summary>
        /// The dialog is shared with the master-file button, so title, filter and multiselect are
        /// set on every click and FileName is cleared so no earlier choice is prefilled; Cancel
        /// adds nothing.
        /// </summary>
        private void _button_AddSchemaLocation_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = ValidationUIResources.AddSchemasOrDTDsFileTitle;
            openFileDialog1.Filter = ValidationUIResources.AddSchemaFilter;
            openFileDialog1.Multiselect = true;
            openFileDialog1.FileName = string.Empty;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (var file in openFileDialog1.FileNames)
                {
                    StoreDependencyFile(file, false, _listBox_SchemaFiles);
                }
            }
        }

        /// <summary>
        /// Each pass takes the first selected item, deletes its settings entry, then removes it
        /// from the list, which also drops it from SelectedItems and lets the loop end.
        /// </summary>
        private void _button_RemoveSchemaLocation_Click(object sender, EventArgs e)
        {
            while (_listBox_SchemaFiles.SelectedItems.Count > 0)
            {
                var schemaFileName = (string)_listBox_SchemaFiles.SelectedItems[0];

                // We need to remove the file from the Settings object
                // A bare file name matches the first non-master dependency file with that name;
                // a full path matches only that exact non-master file.
                for (var i = 0; i < _settings.DependencyFiles.Count; i++)
                {
                    // Example: C:\a\s.xsd added first shows "s.xsd", C:\b\s.xsd added second shows
                    // "C:\b\s.xsd"; removing "s.xsd" deletes the first non-master entry named
                    // s.xsd, removing the rooted text deletes only the exact C:\b\s.xsd entry.
                    var dependencyFile = _settings.DependencyFiles[i];
                    var shownName = Path.IsPathRooted(schemaFileName) ? dependencyFile.Filename : Path.GetFileName(dependencyFile.Filename);
                    if (!dependencyFile.IsMasterFile && shownName == schemaFileName)
                    {
                        _settings.DependencyFiles.RemoveAt(i);
                        break;
                    }
                }

                // The list item goes even when no settings entry matched.
                _listBox_SchemaFiles.Items.Remove(_listBox_SchemaFiles.SelectedItems[0]);
            }

            // Disable the button if we've removed all schema locations
            if (_listBox_SchemaFiles.Items.Count == 0)
            {
                // With items left, the button keeps its state; the selection handler decides it
                // from then on.
                _button_RemoveSchemaLocation.Enabled = false;
            }
        }

        /// <summary>
        /// The two sub-options are usable only while validation during detection is on; their
        /// Checked values stay and are still saved by UpdateSettings.
        /// </summary>
        private void _checkBox_ValidateDuringFileDetection_CheckedChanged(object sender, EventArgs e)
        {
            if (_checkBox_ValidateDuringFileDetection.Checked)
            {
                _checkBox_TreatAllWarningsAsParseErrors.Enabled = true;
                _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Enabled = true;
            }
            else
            {
                _checkBox_ReportWarningIfNoDTDOrSchemaCanBeFound.Enabled = false;
                _checkBox_TreatAllWarningsAsParseErrors.Enabled = false;
            }
        }

        /// <summary>
        /// Unchecking disables the master-file controls but keeps their entries in the settings;
        /// _listBox_SchemaFiles is only ever enabled here, never disabled.
        /// </summary>
        private void _checkBox_ManuallySpecifySchema_CheckedChanged(object sender, EventArgs e)
        {
            if (_checkBox_ManuallySpecifySchema.Checked)
            {
                _listBox_SchemaFiles.Enabled = true;
                _listBox_MasterSchemaFiles.Enabled = true;
                _radioButton_ApplyOverridesForAllDocuments.Enabled = true;
                _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Enabled = true;
                _button_Add_Master.Enabled = true;

                // Remove Master needs a selection to act on, so it is enabled only when one
                // exists.
                if (_listBox_MasterSchemaFiles.SelectedItems.Count > 0)
                    _button_Remove_Master.Enabled = true;
                else
                    _button_Remove_Master.Enabled = false;
            }
            else
            {
                _listBox_MasterSchemaFiles.Enabled = false;
                _radioButton_ApplyOverridesForAllDocuments.Enabled = false;
                _radioButton_UseForDocumentsWhichDontSpecifySchemaOrDTD.Enabled = false;
                _button_Add_Master.Enabled = false;
                _button_Remove_Master.Enabled = false;
            }
        }

        /// <summary>
        /// Remove is enabled only while at least one item is selected.
        /// </summary>
        private void _listBox_SchemaFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_listBox_SchemaFiles.SelectedItems.Count > 0)
            {
                _button_RemoveSchemaLocation.Enabled = true;
            }
            else
            {
                _button_RemoveSchemaLocation.Enabled = false;
            }
        }

        /// <summary>
        /// Same flow as the non-master add button, but with its own title and filter, and files are
        /// stored as masters.
        /// </summary>
        private void _button_Add_Master_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = ValidationUIResources.AddSchemaFileTitle;
            openFileDialog1.Filter = ValidationUIResources.AddMasterSchemaFilter;
            openFileDialog1.Multiselect = true;
            openFileDialog1.FileName = string.Empty;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                foreach (var file in openFileDialog1.FileNames)
                {
                    StoreDependencyFile(file, true, _listBox_MasterSchemaFiles);
                }
            }
        }

        /// <summary>
        /// A duplicate means the same exact Filename string with the same master flag, so one path
        /// may be stored once as master and once as non-master. The DependencyFile is built before
        /// either Add, so if SerializeFile throws, neither the settings nor the list change.
        /// </summary>
        private void StoreDependencyFile(string file, bool isMaster, ListBox listBox)
        {
            // Check if this file has already been stored in the settings object
            if (_settings.DependencyFiles.Any(d => d.Filename == file && d.IsMasterFile == isMaster))
            {
                MessageBox.Show(string.Format(ValidationUIResources.FileWithSameNameWasUploaded, file), ValidationUIResources.FileWithSameNameWasUploadedTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                var dependencyFile = new DependencyFile
                                         {
                                             IsMasterFile = isMaster,
                                             Filename = file,
                                             File = FileSerializer.SerializeFile(file)
                                         };
                _settings.DependencyFiles.Add(dependencyFile);
                // Example: after C:\a\s.xsd shows "s.xsd", adding C:\b\s.xsd finds "s.xsd" already
                // listed and shows "C:\b\s.xsd" instead, which the remove handlers treat as an
                // exact path.
                if(listBox.Items.Contains(Path.GetFileName(file)))
                {
                    // GetDirectoryName can return null, and the empty-string fallback keeps
                    // Path.Combine from receiving it; combining with an empty directory yields
                    // just the name.
                    var dirPath = Path.GetDirectoryName(file) ?? string.Empty;
                    listBox.Items.Add(Path.Combine(dirPath, Path.GetFileName(file)));
                }
                else
                {
                    listBox.Items.Add(Path.GetFileName(file));
                }
            }
        }

        /// <summary>
        /// Mirrors the non-master remove handler, matching only entries flagged as master.
        /// </summary>
        private void _button_Remove_Master_Click(object sender, EventArgs e)
        {
            while (_listBox_MasterSchemaFiles.SelectedItems.Count > 0)
            {
                var schemaFileName = (string)_listBox_MasterSchemaFiles.SelectedItems[0];

                // We need to remove the file from the Settings object
                // A bare file name matches the first master dependency file with that name;
                // a full path matches only that exact master file.
                for (var i = 0; i < _settings.DependencyFiles.Count; i++)
                {
                    var dependencyFile = _settings.DependencyFiles[i];
                    var shownName = Path.IsPathRooted(schemaFileName) ? dependencyFile.Filename : Path.GetFileName(dependencyFile.Filename);
                    if (dependencyFile.IsMasterFile && shownName == schemaFileName)
                    {
                        _settings.DependencyFiles.RemoveAt(i);
                        break;
                    }
                }

                _listBox_MasterSchemaFiles.Items.Remove(_listBox_MasterSchemaFiles.SelectedItems[0]);
            }

            // Disable the button if we've removed all schema locations
            if (_listBox_MasterSchemaFiles.Items.Count == 0)
            {
                _button_Remove_Master.Enabled = false;
            }
        }

        /// <summary>
        /// Remove Master is enabled only while at least one master item is selected.
        /// </summary>
        private void _listBox_MasterSchemaFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_listBox_MasterSchemaFiles.SelectedItems.Count > 0)
                _button_Remove_Master.Enabled = true;
            else
                _button_Remove_Master.Enabled = false;
        }
    }
}
