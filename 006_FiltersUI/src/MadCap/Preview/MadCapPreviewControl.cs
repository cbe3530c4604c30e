/*
 * Edits the list of additional dependency files for the MadCap preview. Files picked one by one or
 * by folder become DependencyFile entries in the settings and rows in a two-column grid that shows
 * the file name and the relative path. The grid and _settings.DependencyFiles are kept in step,
 * one row per entry in the same order, and every lookup, removal and edit maps a row index
 * straight to a list index. Assigning Settings rebuilds the grid, and _lastOpenedFolder carries
 * the last folder used between dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MadCap.Preview
{
    public partial class MadCapPreviewControl : UserControl, IFileTypeSettingsAware<MadCapPreviewSettings>
    {
        /// <summary>
        /// Last folder chosen in either dialog. It is the starting folder for the next dialog and
        /// the base that GetRelativeToRecentPath strips from the paths of files in subfolders.
        /// </summary>
        private string _lastOpenedFolder;
        /// <summary>
        /// Must be assigned through Settings before UpdateUI or any add, remove or edit handler
        /// runs, because all of them dereference it.
        /// </summary>
        private MadCapPreviewSettings _settings;

        public MadCapPreviewControl()
        {
            InitializeComponent();

            // Sorting is turned off so the rows keep the order of DependencyFiles, which the
            // index-based mapping relies on.
            foreach (DataGridViewColumn column in _additionalFiles_dataGridView.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            UpdateButtons();
        }

        #region Public methods

        /// <summary>
        /// Rebuilds the grid from scratch, one row per dependency file, then refreshes the button
        /// states.
        /// </summary>
        public void UpdateUI()
        {
            ResetUI();

            _additionalFiles_dataGridView.Rows.Clear();
            foreach (var dependency in _settings.DependencyFiles)
            {
                AddAdditionalFileRow(dependency);
            }

            UpdateButtons();
        }

        #endregion

        #region Private methods
        private void ResetUI()
        {
            _additionalFiles_dataGridView.Rows.Clear();
        }

        private void _addAdditionalFileButton_Click(object sender, EventArgs e)
        {
            var fileAlreadyAdded = false;
            var dlg = new OpenFileDialog
            {
                Multiselect = true,
                Filter = StringResources.PreviewOptionsControl_AllFileTypes,
                InitialDirectory = _lastOpenedFolder ?? ""
            };
            if (DialogResult.OK != dlg.ShowDialog())
            {
                return;
            }
            // Remembers the folder of the first selected file so the next dialog opens there.
            _lastOpenedFolder = Path.GetDirectoryName(dlg.FileName);

            if (dlg.FileNames.Length == 0)
            {
                return;
            }

            var fileNameExistsAlready = false;
            // A file whose full path already matches an entry is skipped and flagged, and the rest
            // are serialized and appended. A single warning follows if any file was skipped.
            foreach (var subFileName in dlg.FileNames)
            {
                fileNameExistsAlready = WasFileNameUploaded(subFileName, false);
                if (fileNameExistsAlready)
                {
                    fileAlreadyAdded = true;
                    continue;
                }
                AddFileToDependencyFiles(subFileName, "");
            }

            if (fileAlreadyAdded)
            {
                MessageBox.Show(StringResources.PreviewAdditionalFileAlreadyExists,
                    StringResources.PreviewAdditionalFileAlreadyExistsTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            UpdateButtons();
        }

        private void _addAdditionalFolderButton_Click(object sender, EventArgs e)
        {
            var fileNameExistsAlready = false;
            var fileAlreadyAdded = false;
            var dlg = new FolderBrowserDialog();

            if (!string.IsNullOrEmpty(_lastOpenedFolder))
            {
                dlg.SelectedPath = _lastOpenedFolder;
            }

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // This is set before the subfolder walk because GetRelativeToRecentPath measures every
            // nested file against this folder; top-level files get an empty relative path.
            _lastOpenedFolder = dlg.SelectedPath;

            foreach (var subFileName in Directory.GetFiles(dlg.SelectedPath))
            {
                fileNameExistsAlready = WasFileNameUploaded(subFileName, false);
                if (fileNameExistsAlready)
                {
                    fileAlreadyAdded = true;
                    continue;
                }
                AddFileToDependencyFiles(subFileName, "");
            }
            // add files from subfolders
            fileAlreadyAdded = AddFilesFromSubFolders(dlg.SelectedPath, fileNameExistsAlready, fileAlreadyAdded);

            if (fileAlreadyAdded)
            {
                MessageBox.Show(StringResources.PreviewAdditionalFileAlreadyExists,
                    StringResources.PreviewAdditionalFileAlreadyExistsTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            UpdateButtons();
        }

        /// <summary>
        /// Walks every subfolder recursively, depth first, and adds each file not already listed
        /// together with its path relative to _lastOpenedFolder. The returned flag is carried
        /// through the recursion, so a duplicate anywhere below the folder, or a true value passed
        /// in, makes it true.
        /// </summary>
        private bool AddFilesFromSubFolders(string folderPath, bool fileNameExistsAlready, bool showMessage)
        {
            foreach (var directory in Directory.GetDirectories(folderPath))
            {
                foreach (var subFileName in Directory.GetFiles(directory))
                {
                    // Get the directory by cutting the last "\" and the filename of the string
                    var relativePath = GetRelativeToRecentPath(subFileName);

                    fileNameExistsAlready = WasFileNameUploaded(subFileName, false);
                    if (fileNameExistsAlready)
                    {
                        showMessage = true;
                        continue;
                    }
                    AddFileToDependencyFiles(subFileName, relativePath);
                }
                showMessage = AddFilesFromSubFolders(directory, fileNameExistsAlready, showMessage);
            }
            return showMessage;
        }

        /// <summary>
        /// Returns the file's directory with the _lastOpenedFolder prefix and the surrounding
        /// backslashes removed. It returns an empty string when either path is empty or the
        /// directory does not start with that folder. Example: a last folder of C:\Docs and a file
        /// C:\Docs\img\icons\a.png give the directory C:\Docs\img\icons, then \img\icons, then
        /// img\icons.
        /// </summary>
        private string GetRelativeToRecentPath(string location)
        {
            var file = Path.GetDirectoryName(location);
            var fromUri = _lastOpenedFolder;
            if (string.IsNullOrEmpty(fromUri) || string.IsNullOrEmpty(file) || !file.StartsWith(fromUri))
            {
                return "";
            }
            return file.Substring(fromUri.Length).Trim('\\');
        }

        /// <summary>
        /// Returns true if the stored path of any entry equals subFileName exactly; otherwise it
        /// returns the flag passed in, which every caller gives as false.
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
            // Compares against the settings list, not the grid, because the grid shows only the
            // file name. The row index is taken as the list index.
            return _settings.DependencyFiles[index].Filename == subFileName;
        }

        /// <summary>
        /// Adds the entry to the settings first and then adds its grid row, so both sit at the same
        /// index. File holds what FileSerializer.SerializeFile returns for the path at the time the
        /// file is added.
        /// </summary>
        private void AddFileToDependencyFiles(string fileName, string relativePath)
        {
            var dependencyFile = new DependencyFile
            {
                Filename = fileName,
                RelativePath = relativePath,
                FileType = "additional",
                File = FileSerializer.SerializeFile(fileName)
            };

            _settings.DependencyFiles.Add(dependencyFile);

            AddAdditionalFileRow(dependencyFile);
        }

        private void AddAdditionalFileRow(DependencyFile dependency)
        {
            var row = new DataGridViewRow();
            row.CreateCells(_additionalFiles_dataGridView);
            UpdateRow(row, dependency);
            _additionalFiles_dataGridView.Rows.Add(row);
        }

        /// <summary>
        /// Column 0 shows only the file name part of the stored full path.
        /// </summary>
        private void UpdateRow(DataGridViewRow row, DependencyFile dependency)
        {
            row.Cells[0].Value = Path.GetFileName(dependency.Filename);
            row.Cells[1].Value = dependency.RelativePath;
        }

        private void _removeAdditionalFilesButton_Click(object sender, EventArgs e)
        {
            var selectedFiles = _additionalFiles_dataGridView.SelectedRows;
            // Acts only when exactly one row is selected; the grid allows no multi-select. The
            // list entry is removed first, by the row's index, while that index is still valid.
            if (selectedFiles.Count == 1)
            {
                _settings.DependencyFiles.RemoveAt(selectedFiles[0].Index);
                _additionalFiles_dataGridView.Rows.Remove(selectedFiles[0]);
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
            _settings.DependencyFiles.Clear();
            _additionalFiles_dataGridView.Rows.Clear();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            if (_additionalFiles_dataGridView.Rows.Count > 0)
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
        /// Only the relative-path column is editable, so the edited cell's text becomes the
        /// RelativePath of that row's entry. A cleared cell stores an empty string.
        /// </summary>
        private void _additionalFiles_dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _settings.DependencyFiles[e.RowIndex].RelativePath =
                _additionalFiles_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null
                ? _additionalFiles_dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()
                : "";
        }
        #endregion		

        public MadCapPreviewSettings Settings
        {
            get { return _settings; }
            // Assigning new settings rebuilds the grid at once from their dependency list.
            set
            {
                _settings = value;
                UpdateUI();
            }
        }
    }
}
