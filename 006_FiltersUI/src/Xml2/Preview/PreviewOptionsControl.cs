/*
 * Edits a PreviewSettings object in place: the user picks one transform file and a list of
 * additional files, and each file's content is read into the settings through FileSerializer when
 * it is added. Assigning Settings stores the object and calls UpdateUI, which rebuilds the text
 * box and grid from it. Every button handler then changes the settings and the grid together and
 * calls UpdateButtons to re-enable controls. Grid row i is kept in step with DependencyFiles[i]:
 * rows are added, removed and cleared together with list entries, and both removal and cell edits
 * look entries up by row index.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xml2.Preview
{
    public partial class PreviewOptionsControl : UserControl, IFileTypeSettingsAware<PreviewSettings>
    {
        /// <summary>
        /// Null until the Settings setter runs; handlers dereference it with the null-forgiving
        /// operator, so Settings must be assigned before any button is clicked.
        /// </summary>
        private PreviewSettings? _settings;

        /// <summary>
        /// Folder last browsed in this control; it takes precedence over BaseDirectory as the start
        /// folder of the file and folder dialogs and is not stored in the settings.
        /// </summary>
        private string? _lastOpenedFolder;

        /// <summary>
        /// Subclasses return true to hide the transform controls, show the XHTML description and
        /// enable the add buttons without a transform.
        /// </summary>
        protected virtual bool IsXhtmlSettingsPage => false;

        public PreviewOptionsControl()
        {
            InitializeComponent();

            // Sorting is turned off so the grid's row order cannot drift from the order of
            // DependencyFiles, which the index-based lookups rely on.
            foreach (DataGridViewColumn column in _additionalFiles_dataGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Nothing is shown yet, so this leaves the add, clear and remove buttons disabled,
            // unless the page is an XHTML one, where add and clear start enabled.
            UpdateButtons();
        }

        /// <summary>
        /// Rebuilds the display from _settings, which must already be set; it is called from the
        /// Settings setter and by the hosting page after a reset or refresh.
        /// </summary>
        public void UpdateUI()
        {
            ResetUI();

            // The XHTML filter does not support transforms
            if (IsXhtmlSettingsPage)
            {
                _stylesheetTransformLabel.Visible = false;
                _baseTransform_textBox.Visible = false;
                _selectTransformButton.Visible = false;
                _clearTransformButton.Visible = false;

                _descriptionLabel.Text = StringResources.XhtmlPreviewDescription;
            }

            // Only the transform's file name is shown; with no transform the box stays empty,
            // which in turn keeps the add buttons disabled.
            if (null != _settings!.BaseTransform) AddTransformRow(_settings.BaseTransform);

            _additionalFiles_dataGridView.Rows.Clear();
            foreach (var dependency in _settings.DependencyFiles)
            {
                AddAdditionalFileRow(dependency);
            }

            UpdateButtons();
        }

        private void ResetUI()
        {
            _additionalFiles_dataGridView.Rows.Clear();
            _baseTransform_textBox.Text = string.Empty;
        }

        /// <summary>
        /// Cancelling the dialog leaves the current transform untouched; accepting clears it first
        /// and sets a new one only if the chosen file exists.
        /// </summary>
        private void _selectTransformButton_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog
                                {
                                    Multiselect = false,
                                    Filter = StringResources.PreviewOptionsControl_TransformFileTypes,
                                    InitialDirectory = _lastOpenedFolder ?? _settings!.BaseDirectory ?? ""
                                };
            if (DialogResult.OK != dlg.ShowDialog())
            {
                return;
            }

            _settings!.BaseTransform = null;

            if (!string.IsNullOrEmpty(dlg.FileName) && File.Exists(dlg.FileName))
            {
                var dependency = new DependencyFile {Filename = dlg.FileName, FileType  = "transform"};
                dependency.File = FileSerializer.SerializeFile(dependency.Filename);
                _settings.BaseTransform = dependency;
                // The transform's folder becomes the base that GetRelativePathFromBase measures
                // additional files against, e.g. a transform in C:\proj gives C:\proj\img\a.png
                // the relative path img.
                _settings.BaseDirectory = Path.GetDirectoryName(dependency.Filename);
                _lastOpenedFolder = _settings.BaseDirectory;

                AddTransformRow(dependency);
            }

            UpdateButtons();
        }

        private void _addAdditionalFileButton_Click(object sender, EventArgs e)
        {
            var fileAlreadyExists = false;
            var dialog = new OpenFileDialog
                         {
                             Multiselect = true,
                             Filter = StringResources.PreviewOptionsControl_AllFileTypes, // all file types allowed
                             InitialDirectory = _lastOpenedFolder ?? _settings!.BaseDirectory ?? ""
                         };
            if (DialogResult.OK != dialog.ShowDialog())
            {
                return;
            }

            // FileName is the first selected file, so its folder is remembered as the start folder
            // for the next dialog.
            _lastOpenedFolder = Path.GetDirectoryName(dialog.FileName);

            if (dialog.FileNames.Length==0)
            {
                return;
            }

            var fileNameExistsAlready = false;

            // Files already listed by full path are skipped and only noted, so one warning is
            // shown at the end instead of one per duplicate.
            foreach (var fileName in dialog.FileNames)
            {
                var relativePath = GetRelativePathFromBase(fileName);
                fileNameExistsAlready = WasFileNameUploaded(fileName, false);
                if (fileNameExistsAlready)
                {
                    fileAlreadyExists = true;
                }
                else
                {
                    AddFileToDependencyFiles(fileName, relativePath);
                }
            }

            if (fileAlreadyExists)
            {
                MessageBox.Show(FilterResources.PreviewAdditionalFileAlreadyExists, FilterResources.PreviewAdditionalFileAlreadyExistsTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            UpdateButtons();
        }

        private void _addAdditionalFolderButton_Click(object sender, EventArgs e)
        {
            var fileAlreadyExists = false;
            var showMessage = false;

            var folderDialog = new FolderBrowserDialog();

            // Start in the last used folder, or else in the base directory; if neither is set, the
            // dialog keeps its own default.
            if (!string.IsNullOrEmpty((_lastOpenedFolder??_settings!.BaseDirectory)))
            {
                folderDialog.SelectedPath = _lastOpenedFolder ?? _settings!.BaseDirectory;
            }

            if (folderDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _lastOpenedFolder = folderDialog.SelectedPath;

            // Files directly in the chosen folder are handled here, and AddFilesFromSubFolders
            // then walks every nested folder, so the whole tree is added.
            foreach (var subFileName in Directory.GetFiles(folderDialog.SelectedPath))
            {
                var relativePath = GetRelativePathFromBase(subFileName);
                fileAlreadyExists = WasFileNameUploaded(subFileName, false);
                if (fileAlreadyExists)
                {
                    showMessage = true;
                }
                else
                {
                    AddFileToDependencyFiles(subFileName, relativePath);
                }
            }
           
            showMessage = AddFilesFromSubFolders(folderDialog.SelectedPath, fileAlreadyExists, showMessage);

            if (showMessage)
            {
                MessageBox.Show(FilterResources.PreviewAdditionalFileAlreadyExists, FilterResources.PreviewAdditionalFileAlreadyExistsTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            UpdateButtons();
        }
        
        /// <summary>
        /// Depth-first recursion over subfolders; returns true if a duplicate was met anywhere
        /// below or showMessage was already true, so the warning flag carries across all levels.
        /// </summary>
        private bool AddFilesFromSubFolders(string folderPath, bool fileNameExistsAlready, bool showMessage)
        {
            var subFolderPaths = Directory.GetDirectories(folderPath);
            foreach (var subFolderPath in subFolderPaths)
            {
                foreach (var subFileName in Directory.GetFiles(subFolderPath))
                {
                    var relativePath = GetRelativePathFromBase(subFileName);
                    fileNameExistsAlready = WasFileNameUploaded(subFileName, false);
                    if (fileNameExistsAlready)
                    {
                        showMessage = true;
                    }
                    else
                    {
                        AddFileToDependencyFiles(subFileName, relativePath);
                    }
                }

                showMessage = AddFilesFromSubFolders(subFolderPath, fileNameExistsAlready, showMessage);
            }
            return showMessage;
        }

        /// <summary>
        /// Linear scan comparing the given path with each listed entry's full path by exact,
        /// case-sensitive string equality; returns the passed-in flag when nothing matches.
        /// </summary>
        private bool WasFileNameUploaded(string subFileName, bool fileNameExistsAlready)
        {
            for (var i = 0; i < _additionalFiles_dataGridView.Rows.Count; i++)
            {
                if (HasSameFullPath(subFileName, i))
                {
                    fileNameExistsAlready = true;
                    break;
                }
            }

            return fileNameExistsAlready;
        }

        private bool HasSameFullPath(string subFileName, int index)
        {
            return _settings!.DependencyFiles[index].Filename==subFileName;
        }

        /// <summary>
        /// Reads the file's content into the entry at the time of adding, then appends to the list
        /// and the grid in the same order to keep row and index aligned.
        /// </summary>
        private void AddFileToDependencyFiles(string fileName, string relativePath)
        {
            var dependency = new DependencyFile
                             {
                                 Filename = fileName,
                                 RelativePath = relativePath,
                                 FileType = "additional",
                                 File = FileSerializer.SerializeFile(fileName)
                             };
            _settings!.DependencyFiles.Add(dependency);
            AddAdditionalFileRow(dependency);
        }

        private void AddTransformRow(DependencyFile dependency)
        {
            _baseTransform_textBox.Text = Path.GetFileName(dependency.Filename);
        }

        private void AddAdditionalFileRow(DependencyFile dependency)
        {
            var dataRow = new DataGridViewRow();
            dataRow.CreateCells(_additionalFiles_dataGridView);
            UpdateRow(dataRow, dependency);
            _additionalFiles_dataGridView.Rows.Add(dataRow);
        }

        /// <summary>
        /// Column 0 shows only the file name; column 1 holds the relative path, which the user can
        /// edit.
        /// </summary>
        private void UpdateRow(DataGridViewRow row, DependencyFile dependency)
        {
            row.Cells[0].Value = Path.GetFileName(dependency.Filename);
            row.Cells[1].Value = dependency.RelativePath;
        }

        /// <summary>
        /// The grid allows only one selected row, so anything other than exactly one selection
        /// shows a notice and changes nothing.
        /// </summary>
        private void _removeAdditionalFilesButton_Click(object sender, EventArgs e)
        {
            var selectedRows = _additionalFiles_dataGridView.SelectedRows;
            if (selectedRows.Count == 1)
            {
                // The entry is removed from the list by the row's index before the row itself is
                // removed, while that index still points at it.
                _settings!.DependencyFiles.RemoveAt(selectedRows[0].Index);
                _additionalFiles_dataGridView.Rows.Remove(selectedRows[0]);
                UpdateButtons();
            }
            else
            {
                MessageBox.Show(StringResources.PreviewOptionsControl_NoFileSelectedMsg,
                                StringResources.PreviewOptionsControl_NoFileCaption);
            }
        }

        private void _removeAllAdditionalFilesButton_Click(object sender, EventArgs e)
        {
            _settings!.DependencyFiles.Clear();
            _additionalFiles_dataGridView.Rows.Clear();
            UpdateButtons();
        }

        /// <summary>
        /// The transform is cleared without asking; the prompt only decides whether the additional
        /// files are dropped as well.
        /// </summary>
        private void _clearTransformButton_Click(object sender, EventArgs e)
        {
			_settings!.BaseTransform = null;
			_baseTransform_textBox.Text = string.Empty;
			if (MessageBox.Show(FilterResources.ClearAdditionalPreviewFiles,
								FilterResources.ClearAdditionalPreviewFilesTitle,
								MessageBoxButtons.YesNo,
								MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _additionalFiles_dataGridView.Rows.Clear();
                _settings.DependencyFiles.Clear();
            }

           
			// With the transform gone, the add buttons turn off unless this is the XHTML page.
			UpdateButtons();
		}
        /// <summary>
        /// Add and clear buttons depend on a transform name being shown or on the XHTML page;
        /// remove buttons depend on the grid having at least one row.
        /// </summary>
        private void UpdateButtons()
        {
            if (IsXhtmlSettingsPage || !string.IsNullOrEmpty(_baseTransform_textBox.Text))
            {
                _clearTransformButton.Enabled = true;
                _addAdditionalFileButton.Enabled = true;
                _addAdditionalFolderButton.Enabled = true;
            }
            else
            {
                _clearTransformButton.Enabled = false;
                _addAdditionalFileButton.Enabled = false;
                _addAdditionalFolderButton.Enabled = false;
            }

            if (_additionalFiles_dataGridView.Rows.Count>0)
            {
                _removeAdditionalFilesButton.Enabled = true;
                _removeAllAdditionalFilesButton.Enabled = true;
            }
            else
            {
                _removeAdditionalFilesButton.Enabled = false;
                _removeAllAdditionalFilesButton.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the file's folder relative to BaseDirectory, e.g. base C:\proj and file
        /// C:\proj\img\a.png give img; a file directly in the base, a folder not starting with the
        /// base text, or no base at all gives an empty string.
        /// </summary>
        private string GetRelativePathFromBase(string filePath)
        {
            var pathDir = Path.GetDirectoryName(filePath);
            var baseDir = _settings!.BaseDirectory;
            if (string.IsNullOrEmpty(baseDir) || string.IsNullOrEmpty(pathDir) || !pathDir.StartsWith(baseDir))
            {
                return string.Empty;
            }
            return pathDir.Substring(baseDir.Length).Trim('\\');
        }

        /// <summary>
        /// Only the RelativePath column is editable, since FileName is read-only, so the edited
        /// value goes into that row's RelativePath; a null cell becomes an empty string.
        /// </summary>
        private void _additionalFiles_dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _settings!.DependencyFiles[e.RowIndex].RelativePath =
                _additionalFiles_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString() ?? "";
        }

        #region IFileTypeSettingsAware<PreviewSettings> Members

        /// <summary>
        /// Setting stores the object and immediately rebuilds the display from it.
        /// </summary>
        public PreviewSettings? Settings
        {
            get { return _settings; }
            set
            {
                _settings = value!;
                UpdateUI();
            }
        }

        #endregion
    }
}
