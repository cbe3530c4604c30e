/*
 * Lets the user choose predefined HTML 4 or HTML 5 settings, or settings imported from one or more
 * files, and applies the choice through delegate properties assigned elsewhere. The text box holds
 * paths joined by " | ", and every edit re-splits it into _fileNames and clears all settings.
 * Picking a predefined option clears settings and populates that version's parser and detection
 * defaults at once. Save either runs the INI and DTD importers over _fileNames and maps their
 * results, or clears again and repopulates the predefined defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter;
using Garletor.FileTypeSupport.Filters.Html.Settings.FileImporters;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Html.Template
{
    public partial class ImportControl : UserControl, IFileTypeDefinitionConfiguringControl
    {
        /// <summary>
        /// Separator written between paths in the text box and used to split them apart again.
        /// </summary>
        private const char VerticalLine = '|';

        /// <summary>
        /// Null while the text box is empty; otherwise the trimmed segments of its text, split on
        /// VerticalLine.
        /// </summary>
        private string[] _fileNames;

        public bool IsImportingSettings { get; set; }

        /// <summary>
        /// The delegate properties below are null until assigned. Save invokes the importer and Map
        /// delegates directly on the import path, so they must be set before then. The Clear and
        /// Populate delegates are checked for null before each call.
        /// </summary>
        public Func<string[], DtdContext, DtdFileImporter> ImportHtmlSettingsFromDtd { get; set; }

        public Func<string[], IniFileImporter> ImportHtmlSettingsFromIni { get; set; }

        public Action<string[]> ImportHtmlSettings { get; set; }

        public Func<bool> ClearParserSettings { get; set; }

        public Func<bool> ClearDetectionSettings { get; set; }

        public Func<bool> ClearEntitiesSettings { get; set; }

        public Func<bool> ClearWhitespaceSettings { get; set; }

        public Func<bool> ClearWriterSettings { get; set; }

        public Func<bool> PopulateHtml5DefaultParserSettings { get; set; }

        public Func<bool> PopulateHtml5DefaultDetectionSettings { get; set; }

        public Func<bool> PopulateHtml4DefaultParserSettings { get; set; }

        public Func<bool> PopulateHtml4DefaultDetectionSettings { get; set; }

        public Action<Dictionary<string, bool>> MapEntitySets { get; set; }

        public Action<Dictionary<string, string>> MapEntityMappings { get; set; }

        public Action<List<string>> MapRootElements { get; set; }

        public Action<Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace.WhitespaceHandlingSettings> MapWhitespaceSettings { get; set; }

        public Action<Garletor.FileTypeSupport.Filters.Html.Settings.Writer.WriterSettings> MapWriterSettings { get; set; }

        public ImportControl()
        {
            InitializeComponent();
            // Checking the HTML 4 button here fires radioButtonPredefined_CheckedChanged. The
            // Clear and Populate delegates are still unassigned at this point, so no settings
            // change.
            usePredefinedHtml4.Checked = true;
            UpdateEnabled();
        }

        public FileTypeDefinitionId FileTypeDefintionId
        {
            set
            {
            }
        }

        /// <summary>
        /// Leaves the text box and browse button usable only while the import option is checked.
        /// </summary>
        private void UpdateEnabled()
        {
            if (usePredefinedHtml4.Checked || usePredefinedHtml5.Checked)
            {
                radioButtonImport.Checked = false;
            }

            importTextBox.Enabled = browseButton.Enabled = radioButtonImport.Checked;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            openFileDialogImportElements.Filter = StringResources.HtmlSettingsImportFilesFilter;
            openFileDialogImportElements.Multiselect = true;

            var result = openFileDialogImportElements.ShowDialog(this);

            if (result == DialogResult.Cancel)
            {
                return;
            }

            // Appends each chosen path after " | ", skipping any path the text already contains;
            // e.g. text "a.dtd" plus selection "b.ini" becomes "a.dtd | b.ini". Each assignment
            // raises TextChanged, which re-parses _fileNames.
            foreach (var fileName in openFileDialogImportElements.FileNames)
            {
                if (string.IsNullOrWhiteSpace(importTextBox.Text))
                {
                    importTextBox.Text = fileName;
                }
                else if (!importTextBox.Text.Contains(fileName))
                {
                    importTextBox.Text += string.Format(" {0} {1}", (char) VerticalLine, fileName);
                }
            }
        }

        private void radioButtonImport_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the browse button whenever the import button is enabled, whatever its
            // checked state. Disabling it again is left to UpdateEnabled, called from the
            // predefined handlers.
            if (radioButtonImport.Enabled)
            {
                browseButton.Enabled = true;
            }
            IsImportingSettings = radioButtonImport.Checked;
        }

        public bool Save()
        {
            var dtdContext = new DtdContext();

            if (radioButtonImport.Checked)
            {
                if (_fileNames == null || !_fileNames.Any())
                {
                    MessageBox.Show(StringResources.MustDefineFilePath, StringResources.MustDefineFilePathTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return false;
                }
            }
            
            // When import is checked, _fileNames is non-null here because the block above returns
            // for null, so Any() cannot throw.
            if (radioButtonImport.Checked && _fileNames.Any())
            {
                ClearSettings();

                // Both importers receive the same file list. The DTD importer also gets
                // dtdContext, and its entity sets, mappings and root names are read from that
                // context below, after the INI results are mapped.
                var fileImporter = ImportHtmlSettingsFromIni(_fileNames);
                var dtdFileImporter = ImportHtmlSettingsFromDtd(_fileNames, dtdContext);
                if (fileImporter != null)
                {
                    MapEntitySets(fileImporter.GetEntitySets());
                    MapEntityMappings(fileImporter.GetEntityMappings());
                    MapRootElements(fileImporter.GetRootNames());
                    MapWhitespaceSettings(fileImporter.GetWhitespaceSettings());
                    MapWriterSettings(fileImporter.GetWriterSettings());
                }
                if (dtdFileImporter != null)
                {
                    MapEntitySets(dtdContext.EntitySets);
                    MapEntityMappings(dtdContext.EntityMappings);
                    MapRootElements(dtdContext.RootNames);
                }
                ImportHtmlSettings(_fileNames);
                
                return true;
            }

            // Each Populate method acts only when its own button is checked, so calling both
            // applies just the selected version's defaults.
            ClearSettings();

            PopulateHtml4Settings();
            PopulateHtml5Settings();

            return true;
        }

        private void radioButtonPredefined_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();

            ClearSettings();

            PopulateHtml4Settings();
        }

        private void PopulateHtml4Settings()
        {
            if (PopulateHtml4DefaultParserSettings != null && PopulateHtml4DefaultDetectionSettings != null && usePredefinedHtml4.Checked)
            {
                PopulateHtml4DefaultParserSettings();
                PopulateHtml4DefaultDetectionSettings();
            }
        }

        private void importTextBox_TextChanged(object sender, EventArgs e)
        {
            ClearSettings();

            // Whitespace-only text does not count as empty and goes through the split; e.g. "a.dtd
            // | b.ini" becomes ["a.dtd", "b.ini"].
            if (importTextBox.Text.Equals(string.Empty))
            {
                _fileNames = null;
                return;
            }
            
            _fileNames = importTextBox.Text.Split(new[]{VerticalLine}, StringSplitOptions.RemoveEmptyEntries).Select(text => text.Trim()).ToArray();
        }

        private void usePredefinedHtml5_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabled();

            ClearSettings();

            PopulateHtml5Settings();
        }

        private void PopulateHtml5Settings()
        {
            if (PopulateHtml5DefaultParserSettings != null && PopulateHtml5DefaultDetectionSettings != null && usePredefinedHtml5.Checked)
            {
                PopulateHtml5DefaultParserSettings();
                PopulateHtml5DefaultDetectionSettings();
            }
        }

        /// <summary>
        /// Runs each assigned clear delegate in a fixed order and ignores their bool results.
        /// </summary>
        private void ClearSettings()
        {
            if (ClearParserSettings != null)
            {
                ClearParserSettings();
            }

            if (ClearDetectionSettings != null)
            {
                ClearDetectionSettings();
            }

            if (ClearEntitiesSettings != null)
            {
                ClearEntitiesSettings();
            }

            if (ClearWhitespaceSettings != null)
            {
                ClearWhitespaceSettings();
            }

            if (ClearWriterSettings != null)
            {
                ClearWriterSettings();
            }
        }
    }
}
