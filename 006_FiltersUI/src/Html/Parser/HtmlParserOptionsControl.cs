/*
 * Shows parser rules as list rows and keeps two copies in step: UpdateUI rebuilds the rows from
 * _settings, and UpdateSettings rebuilds _settings from the rows. Removals made in the list
 * therefore reach the settings only through UpdateSettings, which Save calls before writing to the
 * bundle. The wizard constructor wires the import page's callbacks to this control, each replacing
 * or filling _settings and redrawing. Imports read files through TryRead, which turns I/O and
 * access errors into a message box and a null importer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Html.Services;
using Filters.UI.Html.Template;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter;
using Garletor.FileTypeSupport.Filters.Html.Settings.FileImporters;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Filters.UI.Html.Parser
{
    /// <summary>
    /// The HTML parser rules: one row per element rule (element, condition, translation, tag type, context,
    /// formatting); selected rules can be removed. In the new file type wizard it also fills the rules from the
    /// predefined HTML 4 / HTML 5 sets or from the imported DTD and INI files (".ini"; any other file is read as a
    /// DTD), and hands the import page the importers.
    /// </summary>
    public class HtmlParserOptionsControl : UserControl, IFileTypeDefinitionConfiguringControl, IFileTypeSettingsAware<HtmlParserSettings>
    {
        /// <summary>
        /// Null when built by the parameterless constructor; Save then returns false and writes
        /// nothing.
        /// </summary>
        private readonly ISettingsBundle _settingsBundle;
        private readonly FileService _fileService = new FileService();
        private HtmlParserSettings _settings;
        private FileTypeDefinitionId _fileTypeDefinitionId;
        private ListView _elementsListView;
        private Button _removeButton;

        public HtmlParserOptionsControl()
        {
            InitializeComponent();
        }

        public HtmlParserOptionsControl(ISettingsBundle settingsBundle, ImportControl importControl)
            : this()
        {
            _settingsBundle = settingsBundle;
            _settings = new HtmlParserSettings();

            importControl.ClearParserSettings = () =>
            {
                // Clearing swaps in a new settings object rather than emptying the list, so an
                // object handed out earlier through Settings keeps its rules.
                _settings = new HtmlParserSettings();
                UpdateUI();
                return true;
            };
            importControl.PopulateHtml4DefaultParserSettings = () =>
            {
                _settings.PopulateHtml4Defaults();
                UpdateUI();
                return true;
            };
            importControl.PopulateHtml5DefaultParserSettings = () =>
            {
                _settings.PopulateHtml5Defaults();
                UpdateUI();
                return true;
            };
            importControl.ImportHtmlSettingsFromDtd = ImportFromDtd;
            importControl.ImportHtmlSettingsFromIni = ImportFromIni;
            importControl.ImportHtmlSettings = ImportParserRules;
            UpdateUI();
        }

        public HtmlParserSettings Settings
        {
            get => _settings;
            // Assigning redraws at once; code that changes Settings in place must call UpdateUI
            // itself.
            set
            {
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

            UpdateSettings();
            // FileTypeDefintionId must be set before Save, because the rules are stored under its
            // Id.
            _settings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
            return true;
        }

        internal void UpdateUI()
        {
            _elementsListView.Items.Clear();
            foreach (var element in _settings.Elements)
            {
                _elementsListView.Items.Add(new HtmlParserElementListViewItem(element));
            }
            // Rebuilding the rows drops any selection, so Remove stays disabled until the user
            // selects again.
            _removeButton.Enabled = false;
        }

        /// <summary>
        /// The rules are the rows, in their order.
        /// </summary>
        internal void UpdateSettings()
        {
            // The list is cleared and refilled from the rows in their order; each row yields a new
            // HtmlParserElement.
            _settings.Elements.Clear();
            foreach (HtmlParserElementListViewItem item in _elementsListView.Items)
            {
                _settings.Elements.Add(new HtmlParserElement
                {
                    Name = item.ElementName,
                    ConditionExpression = item.ConditionExpression,
                    ContentProtection = item.ContentProtection,
                    TagType = item.TagType,
                    ContextInfo = item.Context,
                    Formatting = item.Formatting,
                    WhitespaceHandling = item.WhitespaceHandling,
                    SegmentationHint = item.SegmentationHint,
                    CanHide = item.CanHide,
                    Attributes = item.Attributes
                });
            }
        }

        /// <summary>
        /// The extension test ignores case, so "RULES.INI" counts as INI; a file with no extension
        /// is read as a DTD.
        /// </summary>
        private static bool IsIni(string fileName) => string.Equals(Path.GetExtension(fileName), ".ini", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Null when no file is a DTD, or when one cannot be read (the user is told).
        /// </summary>
        private DtdFileImporter ImportFromDtd(string[] fileNames, DtdContext dtdContext)
        {
            // All DTD files feed one importer and one dtdContext, so their declarations
            // accumulate; the first unreadable file stops the import and returns null.
            var dtdFiles = fileNames.Where(f => !IsIni(f)).ToList();
            if (dtdFiles.Count == 0)
            {
                return null;
            }

            var importer = new DtdFileImporter(_fileService);
            foreach (var file in dtdFiles)
            {
                if (!TryRead(file, () => importer.Import(file, dtdContext)))
                {
                    return null;
                }
            }
            return importer;
        }

        /// <summary>
        /// Null when no file is an INI file, or when one cannot be read (the user is told).
        /// </summary>
        private IniFileImporter ImportFromIni(string[] fileNames)
        {
            var iniFiles = fileNames.Where(IsIni).ToList();
            IniFileImporter importer = null;
            // The INI files are read together by one importer, and a failure message names them
            // all, joined by commas. The importer is assigned inside the lambda, so a read failure
            // leaves it null and the method returns null.
            return iniFiles.Count > 0 && TryRead(string.Join(", ", iniFiles), () => importer = new IniFileImporter(_fileService, iniFiles)) ? importer : null;
        }

        private bool TryRead(string fileName, Action read)
        {
            // Only I/O and access errors become a message and false; any other exception from the
            // read passes to the caller.
            try
            {
                read();
                return true;
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
            {
                MessageBox.Show(this, string.Format(StringResources.Import_CannotOpenFile, fileName), StringResources.Import_CannotOpenFileTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The rules of the INI files' [Elements] sections and of the DTDs' element declarations, in place of the
        /// rules for the same elements.
        /// </summary>
        private void ImportParserRules(string[] fileNames)
        {
            var imported = new List<HtmlParserElement>();
            // INI rules are gathered before DTD rules, so when both define an element, the DTD's
            // rule is applied last and wins.
            var iniImporter = ImportFromIni(fileNames);
            if (iniImporter != null)
            {
                imported.AddRange(iniImporter.GetParserSettings().Elements);
            }

            var dtdContext = new DtdContext();
            // A fresh DtdContext per call keeps declarations from earlier imports out of this one.
            if (ImportFromDtd(fileNames, dtdContext) != null)
            {
                var dtdSettings = new HtmlParserSettings();
                dtdSettings.AddDtdElements(dtdContext.Elements);
                imported.AddRange(dtdSettings.Elements);
            }

            foreach (var element in imported)
            {
                // Every existing rule with the same name is removed (ToList avoids changing the
                // list while it is enumerated), and the imported rule goes to the end; e.g.
                // importing "p" into [a, p, b] gives [a, b, p].
                foreach (var existing in _settings.Elements.Where(e => e.Name == element.Name).ToList())
                {
                    _settings.Elements.Remove(existing);
                }
                _settings.Elements.Add(element);
            }
            // Redrawing from _settings also brings back rows removed in the list but not yet
            // copied by UpdateSettings.
            UpdateUI();
        }

        private void _removeButton_Click(object sender, EventArgs e)
        {
            // The selection is copied first because removing items changes SelectedItems during
            // the loop; removed rows leave _settings only at the next UpdateSettings.
            foreach (ListViewItem item in _elementsListView.SelectedItems.Cast<ListViewItem>().ToList())
            {
                _elementsListView.Items.Remove(item);
            }
            _removeButton.Enabled = false;
        }

        private void _elementsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            _removeButton.Enabled = _elementsListView.SelectedItems.Count > 0;
        }

        private void InitializeComponent()
        {
            _elementsListView = new ListView();
            _removeButton = new Button();
            SuspendLayout();
            // _elementsListView
            _elementsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _elementsListView.Columns.Add(StringResources.ParserRulesElementColumn, 90);
            _elementsListView.Columns.Add(StringResources.ParserRulesRuleColumn, 110);
            _elementsListView.Columns.Add(StringResources.ParserRulesTranslateColumn, 100);
            _elementsListView.Columns.Add(StringResources.ParserRulesTagTypeColumn, 70);
            _elementsListView.Columns.Add(StringResources.ParserRulesContextColumn, 100);
            _elementsListView.Columns.Add(StringResources.ParserRulesFormatColumn, 100);
            _elementsListView.FullRowSelect = true;
            _elementsListView.HideSelection = false;
            _elementsListView.Location = new System.Drawing.Point(8, 8);
            _elementsListView.Name = "_elementsListView";
            _elementsListView.Size = new System.Drawing.Size(484, 344);
            _elementsListView.View = View.Details;
            _elementsListView.SelectedIndexChanged += _elementsListView_SelectedIndexChanged;
            // _removeButton
            _removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _removeButton.Location = new System.Drawing.Point(417, 360);
            _removeButton.Name = "_removeButton";
            _removeButton.Text = "Remove";
            _removeButton.Click += _removeButton_Click;
            // HtmlParserOptionsControl
            Controls.Add(_elementsListView);
            Controls.Add(_removeButton);
            Name = "HtmlParserOptionsControl";
            Size = new System.Drawing.Size(500, 392);
            ResumeLayout(false);
        }
    }
}
