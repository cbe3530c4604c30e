/*
 * Shows the XML parser rules of one file type definition in a grid and keeps them in step with an
 * XmlParserSettings object stored in a settings bundle. Rules flow from the bundle into
 * _xmlParserSettings and are turned into ParserRule rows by PopulateListView. The add, edit,
 * remove, move and enable/disable buttons change those rows, and UpdateSettings and Save write
 * them back. Mediator events from other pages reload rules or namespace mappings. The import
 * button merges in rules that a SettingsGenerator builds from chosen files. The namespace usage
 * status, which a wizard rule-type choice can override, decides whether rules show as XPath rules
 * or as element and attribute rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Filters.UI.Xml2.ImportRules;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings;
using Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.Helpers;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Filters.UI.Xml2.FileTypeCreator;
using Garletor.FileTypeSupport.Filters.Xml.Core.Settings;

namespace Filters.UI.Xml2.Parser
{
    public class ParserRulesControl : UserControl, IFileTypeDefinitionConfiguringControl, IFileTypeSettingsAware<XmlParserSettings>
    {
        /// <summary>
        /// Row list behind the grid. PopulateListView replaces it with a new list each time and
        /// rebinds _source, so code holding an older reference sees a list the grid no longer
        /// shows.
        /// </summary>
        List<ParserRule> _parserRules;
        XmlParserSettings _xmlParserSettings;
        ISettingsBundle _settingsBundle;
        FileTypeDefinitionId _fileTypeDefinitionId;
        /// <summary>
        /// Stays null until the RuleTypeSelected event sets it to true for ParserRuleType.XPath and
        /// to false otherwise. While it has a value it overrides NamespaceSettings.NamespaceUsage
        /// in GetNamespaceUsageStatus and in SaveNamespaceMappingSettings.
        /// </summary>
        private bool? _useNamespaceMappingInWizard;
        private readonly EventContext _eventMediator;
        /// <summary>
        /// Points at _parserRules, or at a filtered copy while the search box has text, so _source
        /// indexes match grid rows but not always _parserRules indexes.
        /// </summary>
        private BindingSource _source;
        private bool _showDropdownWithImportedMetadata;
        private XmlSettingsImportMetadata _importSettingsMetadata;
        /// <summary>
        /// Set from the RulesImported event arguments. It controls the notification column, the
        /// per-rule messages and the one-time review prompt.
        /// </summary>
        private bool _importedOldFilterSettings = false;
        private bool _informationMessageShown;
        private SettingsGenerator _settingsGenerator;
        private IconDescriptor _warningImage;
        private IconDescriptor _infoImage;
        private IconDescriptor _blankImage;
        /// <summary>
        /// Initialized to true and readonly, so FilesWereNotSelected depends only on whether the
        /// dialog returned file names.
        /// </summary>
        private readonly bool _filesImported = true;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.OpenFileDialog openFileDialogImportSettings;
        private System.Windows.Forms.GroupBox groupBoxRules;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.DataGridView listItemsGrid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button buttonEditRule;
        private System.Windows.Forms.Button buttonRemoveRule;
        private System.Windows.Forms.Button downBtn;
        private System.Windows.Forms.Button upBtn;
        private System.Windows.Forms.Button buttonAddRule;
        private System.Windows.Forms.Button changeStatusBtn;
        private System.Windows.Forms.Button convertToXPathButton;
        private System.Windows.Forms.Button buttonImportSettings;


        /// <summary>
        /// GetNamespaceUsageStatus reads this when no wizard choice is recorded, so it must hold a
        /// value before UpdateUI runs. Only the constructor that takes a bundle assigns it.
        /// </summary>
        public XmlNamespaceSettings NamespaceSettings { get; set; }

        /// <summary>
        /// Assigning new settings redraws the grid at once, but nothing is saved until Save is
        /// called.
        /// </summary>
        public XmlParserSettings Settings
        {
            get
            {
                return _xmlParserSettings;
            }
            set
            {
                _xmlParserSettings = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// InitializeComponent must run before SetupGrid, because SetupGrid adds columns to the
        /// grid that InitializeComponent creates. Both start from an empty rule list and empty
        /// settings.
        /// </summary>
        public ParserRulesControl()
        {
            InitializeComponent();
            SetupGrid();

            this.listItemsGrid.Paint += ListItemGrid_Paint;

            _parserRules = new List<ParserRule>();
            _xmlParserSettings = new XmlParserSettings();
            
            buttonAddRule.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        }

        /// <summary>
        /// Subscribes to the mediator events through which other pages ask this page to reload
        /// rules or namespace mappings, or report the chosen rule type.
        /// </summary>
        public ParserRulesControl(ISettingsBundle settingsBundle, EventContext eventMediator) : this()
        {
            NamespaceSettings = new XmlNamespaceSettings();
            _settingsBundle = settingsBundle;
            _eventMediator = eventMediator;
            eventMediator.RulesImported += OnRulesImported;
            eventMediator.RulesNotImported += OnRulesNotImported;
            eventMediator.RulesUpdated += OnRulesUpdated;
            eventMediator.NamespaceSettingsChangedByNamespacesPage += OnNamespacesUpdated;
            eventMediator.RuleTypeSelected += OnRuleTypeSelected;
        }


        /// <summary>
        /// Picks the rule builder for imports from the current namespace usage status: NotUsed
        /// gives XPath rules, and any other status gives element-type rules.
        /// </summary>
        private void InitializeGeneratorAndControls()
        {
            if (GetNamespaceUsageStatus() == NamespaceUsage.NotUsed)
            {
                InitializeSettingsGenerator(new XPathRuleBuilder());
                return;
            }
            
            InitializeSettingsGenerator(new ElementTypeRuleBuilder());
        }

        /// <summary>
        /// Configures a new container and generator on every call, so each import starts with its
        /// own generator and its own warning and error lists.
        /// </summary>
        private void InitializeSettingsGenerator(IParserRuleBuilder builder)
        {
            var container = GenericXmlBootRegistry.Configure(null);
            var fileSystemService = container.Resolve<IFileSystemService>();
            var xmlNodeReaderFactory = container.Resolve<IXmlNodeReaderFactory>();

            _settingsGenerator = new SettingsGenerator(fileSystemService, xmlNodeReaderFactory, builder);
        }

        /// <summary>
        /// Choosing the XPath rule type records true, which GetNamespaceUsageStatus and
        /// SaveNamespaceMappingSettings turn into NamespaceUsage.NotUsed. Any other type records
        /// false, which they turn into Used.
        /// </summary>
        private void OnRuleTypeSelected(object sender, ParserRuleType ruleType)
        {
            _useNamespaceMappingInWizard = ruleType == ParserRuleType.XPath;
        }

        private void ListItemGrid_Paint(object sender, PaintEventArgs paintEventArgs)
        {
            AskUserToReviewRuleNotifications();
        }

        /// <summary>
        /// Because this runs from the grid's Paint handler, the review prompt appears the first
        /// time the grid repaints after an import of old settings. _informationMessageShown is
        /// never reset here, so it appears once per control instance.
        /// </summary>
        private void AskUserToReviewRuleNotifications()
        {
            if (!_importedOldFilterSettings || _informationMessageShown)
                return;

            _informationMessageShown = true;
            MessageBox.Show(StringResources.ReviewParserRules, StringResources.ReviewParserRulesTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Reloads the rules from the bundle, so edits still held only in the grid are replaced by
        /// what another page saved.
        /// </summary>
        private void OnRulesUpdated(object sender, RulesEventArgs args)
        {
            _xmlParserSettings.PopulateFromSettingsBundle(_settingsBundle, args.FileTypeDefinitionId);
            UpdateUI();
        }

        private void OnNamespacesUpdated(object sender, RulesEventArgs args)
        {
            NamespaceSettings.PopulateFromSettingsBundle(_settingsBundle, args.FileTypeDefinitionId);
        }

        /// <summary>
        /// Resets everything tied to the last import: the rules are emptied and saved, the metadata
        /// dropdown is turned off and the notification column is removed before the grid is
        /// rebuilt.
        /// </summary>
        private void OnRulesNotImported(object sender, RulesEventArgs e)
        {
            ClearSettings(e);
            _showDropdownWithImportedMetadata = false;
            _importSettingsMetadata = null;
            _importedOldFilterSettings = false;
            RemoveImageColumn();
            UpdateUI();   
        }

        /// <summary>
        /// Saves the emptied lists straight away, so the bundle no longer holds the previous rules
        /// either.
        /// </summary>
        private void ClearSettings(RulesEventArgs e)
        {
            _xmlParserSettings.WithinTextRules.Clear();
            _xmlParserSettings.TranslateRules.Clear();
            _xmlParserSettings.SaveToSettingsBundle(_settingsBundle, e.FileTypeDefinitionId);
        }

        /// <summary>
        /// Settings, namespace mappings and import metadata are all read back from the bundle, so
        /// callers must save imported rules before raising this. UpdateUI comes last so the column
        /// layout and messages see the new state.
        /// </summary>
        private void OnRulesImported(object sender, RulesEventArgs e)
        {
            _xmlParserSettings.PopulateFromSettingsBundle(_settingsBundle, e.FileTypeDefinitionId);
            NamespaceSettings.PopulateFromSettingsBundle(_settingsBundle, e.FileTypeDefinitionId);
            _showDropdownWithImportedMetadata = true;
            _importSettingsMetadata = new XmlSettingsImportMetadata();
            _importSettingsMetadata.PopulateFromSettingsBundle(_settingsBundle, e.FileTypeDefinitionId);
            _importedOldFilterSettings = e.ImportedOldFilterSettings;
            if (_importedOldFilterSettings)
            {
                // The notification column is added only for imports that included an GARLETOR settings
                // file. Its icons are loaded only here, so they stay null until then.
                InsertImageColumn();
            }
            UpdateUI();
        }

        /// <summary>
        /// AutoGenerateColumns is off, so only these five text columns appear. Each
        /// DataPropertyName binds by name to a ParserRule property.
        /// </summary>
        private void SetupGrid()
        {
            _source = new BindingSource();
            this.listItemsGrid.DataSource = _source;
            _source.DataSource = _parserRules;
            
            this.listItemsGrid.AutoGenerateColumns = false;
            AddColumn(@"Rule", StringResources.ParserRulesRuleColumn );
            AddColumn(@"Translate", StringResources.ParserRulesTranslateColumn);
            AddColumn(@"TagType", StringResources.ParserRulesTagTypeColumn);
            AddColumn(@"Context", StringResources.ParserRulesContextColumn);
            AddColumn(@"Format", StringResources.ParserRulesFormatColumn);
        }

        /// <summary>
        /// Column layout without notifications is Rule, Translate, TagType, Context, Format, and
        /// with notifications the image column comes first. When namespaces are used, an Attribute
        /// column is inserted after the first rule column, which is renamed Element. Otherwise that
        /// Attribute column is removed and the header goes back to Rule. The header checks keep
        /// repeated calls from inserting or removing twice. For example, with notifications and
        /// Used status, the columns become image, Element, Attribute, Translate and the rest.
        /// </summary>
        private void AddOrRemoveColumnForElementTypeRules()
        {
            if (listItemsGrid.ColumnCount == 0)
                return;

            var firstColumnHeader = listItemsGrid.Columns[0].HeaderText;
            var secondColumnHeader = listItemsGrid.Columns[1].HeaderText;
            var thirdColumnHeader = listItemsGrid.Columns[2].HeaderText;

            // The notification column's presence shifts every rule column one place right, which
            // is why each branch below uses index 1 or 2.
            var hasNotificationsColumn = listItemsGrid.Columns[0].HeaderText == StringResources.ParserRulesNotificationColumn;

            if (GetNamespaceUsageStatus() == NamespaceUsage.Used)
            {
                if (!hasNotificationsColumn && secondColumnHeader != StringResources.ParserRulesAttributeColumn)
                {
                    var column = new DataGridViewTextBoxColumn
                    {
                        DataPropertyName = "Attribute",
                        HeaderText = StringResources.ParserRulesAttributeColumn
                    };
                    listItemsGrid.Columns.Insert(1, column);
                    listItemsGrid.Columns[0].HeaderText = StringResources.ParserRulesElementColumn;
                }
                else if (hasNotificationsColumn && thirdColumnHeader != StringResources.ParserRulesAttributeColumn)
                {
                    var column = new DataGridViewTextBoxColumn
                      {
                          DataPropertyName = "Attribute",
                          HeaderText = StringResources.ParserRulesAttributeColumn
                      };
                    listItemsGrid.Columns.Insert(2, column);
                    listItemsGrid.Columns[1].HeaderText = StringResources.ParserRulesElementColumn;
                }

            }
            else
            {
                if (!hasNotificationsColumn && firstColumnHeader != StringResources.ParserRulesRuleColumn)
                {
                    listItemsGrid.Columns.RemoveAt(1);
                    listItemsGrid.Columns[0].HeaderText = StringResources.ParserRulesRuleColumn;
                }
                else if (hasNotificationsColumn && secondColumnHeader != StringResources.ParserRulesRuleColumn)
                {
                    listItemsGrid.Columns.RemoveAt(2);
                    listItemsGrid.Columns[1].HeaderText = StringResources.ParserRulesRuleColumn;
                }
            }
        }

        private void AddColumn(string dataPropertyName, string headerText)
        {
            var column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = headerText;
            listItemsGrid.Columns.Add(column);
        }

        /// <summary>
        /// Column 0 is removed only when it is the image column, so calling this without an import
        /// leaves the layout alone.
        /// </summary>
        private void RemoveImageColumn()
        {
            if (!ImageColumnWasAdded()) return;
            listItemsGrid.Columns.RemoveAt(0);
        }

        /// <summary>
        /// Icons are loaded only here. Rows built before this call carry a null blank image because
        /// _blankImage was still null. The guard stops a second image column from being inserted on
        /// a later import.
        /// </summary>
        private void InsertImageColumn()
        {
            if (ImageColumnWasAdded()) return;

            _warningImage = new IconDescriptor("assembly://Filters.UI/Filters.UI.XML2.warning.gif");
            _infoImage = new IconDescriptor("assembly://Filters.UI/Filters.UI.XML2.information.gif");
            _blankImage = new IconDescriptor("assembly://Filters.UI/Filters.UI.XML2.blank.png");
            var column = new DataGridViewImageColumn
                             {HeaderText = StringResources.ParserRulesNotificationColumn, DataPropertyName = "InfoImage"};
            listItemsGrid.Columns.Insert(0, column);
            listItemsGrid.Columns[0].Width = 50;
        }

        /// <summary>
        /// Assumes the grid already has at least one column, which SetupGrid ensures.
        /// </summary>
        private bool ImageColumnWasAdded()
        {
            return listItemsGrid.Columns[0] is DataGridViewImageColumn;
        }

        /// <summary>
        /// Without a bundle the current in-memory settings stay as they are.
        /// </summary>
        private void LoadSettings()
        {
            if (_settingsBundle == null)
                return;

            _xmlParserSettings.PopulateFromSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
        }

        #region IFileTypeDefinitionConfiguringControl Members

        /// <summary>
        /// The bundle must be set before this id, or LoadSettings returns early and the grid shows
        /// whatever settings are already in memory.
        /// </summary>
        public FileTypeDefinitionId FileTypeDefintionId {
            set {
                _fileTypeDefinitionId = value;
                LoadSettings();
                UpdateUI();
            }
        }

        public ISettingsBundle SettingsBundle 
        { 
            set 
            {
                _settingsBundle = value;
            }
        }

        /// <summary>
        /// Columns are adjusted before rows are rebuilt, so new ParserRule rows are created under
        /// the current namespace usage status. The convert button shows only when no wizard choice
        /// exists and the saved mappings say namespaces are used.
        /// </summary>
        public void UpdateUI()
        {
            AddOrRemoveColumnForElementTypeRules();
            
            PopulateListView(); 
            convertToXPathButton.Visible = !_useNamespaceMappingInWizard.HasValue && NamespaceSettings?.NamespaceUsage == NamespaceUsage.Used;
        }

        /// <summary>
        /// Rebuilds the settings lists from the grid rows even when no bundle is set, but writes
        /// and reports success only when one is.
        /// </summary>
        public bool Save()
        {
            UpdateSettings();

            if (_settingsBundle != null)
            {
                _xmlParserSettings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
                SaveNamespaceMappingSettings();
                return true;
            }
            
            return false;

        }

        /// <summary>
        /// A wizard choice overwrites the stored usage before saving. Otherwise the mappings are
        /// saved with their current usage unchanged.
        /// </summary>
        private void SaveNamespaceMappingSettings()
        {
            if (_useNamespaceMappingInWizard.HasValue)
            {
                NamespaceSettings.NamespaceUsage = _useNamespaceMappingInWizard.Value ? NamespaceUsage.NotUsed : NamespaceUsage.Used;
                NamespaceSettings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
            }
            else
            {
                NamespaceSettings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
            }
        }

        #endregion

        /// <summary>
        /// Each row inserts at index 0, so the settings lists end in reverse grid order, and
        /// PopulateListView reverses them back on reload. For example, rows A, B give
        /// TranslateRules B, A, and reloading inserts B and then A at the top, which gives A, B
        /// again. A row yields a translate rule when TranslateType is non-empty and a within-text
        /// rule when RuleTagType is non-empty. Rows made by CreateParserRule default to "inherit"
        /// and "no", so they usually yield both.
        /// </summary>
        public void UpdateSettings()
        {
            _xmlParserSettings.TranslateRules.Clear();
            _xmlParserSettings.WithinTextRules.Clear();

            foreach (var parserRule in _parserRules)
            {
                if (!string.IsNullOrEmpty(parserRule.TranslateType))
                {
                    // The settings store activity as the strings "yes" and "no", and
                    // CreateParserRule reads it back by comparing with "yes".
                    var isActive = parserRule.IsActive ? "yes" : "no";
                    var rule = new XmlParserTranslateRule(parserRule.XPathSelector, parserRule.TranslateType, isActive, parserRule.ContextProperties)
                               {
                                   TagPairFormattingSettings = parserRule.TagPairFormattingSettings,
                                   AdvancedTagProperties = parserRule.AdvancedTagProperties,
                                   WhitespaceSetting = parserRule.WhitespaceSetting,
                                   SidXPath = parserRule.SidXPath,
                                   CommentXPath = parserRule.CommentXPath
                               };
                    
                    _xmlParserSettings.TranslateRules.Insert(0, rule);
                }
                if (parserRule.RuleTagType.Length > 0)
                {
                    var isActive = parserRule.IsActive ? "yes" : "no";
                    var rule = new XmlParserWithinTextRule(parserRule.XPathSelector, parserRule.RuleTagType, isActive, parserRule.ContextProperties)
                    {
                        TagPairFormattingSettings = parserRule.TagPairFormattingSettings, 
                        AdvancedTagProperties = parserRule.AdvancedTagProperties,
                        WhitespaceSetting = parserRule.WhitespaceSetting, 
                        SegmentationHint = parserRule.SegmentationHint,
                        CanHide = parserRule.CanHide,
                        SidXPath = parserRule.SidXPath,
                        CommentXPath = parserRule.CommentXPath
                    };
                    
                    _xmlParserSettings.WithinTextRules.Insert(0, rule);
                }
            }
        }

        /// <summary>
        /// Clearing the search text first rebinds the grid to the unfiltered list through the
        /// TextChanged handler. The order of the following steps matters: translate rules create
        /// the rows, within-text rules merge into them or append, and messages are built on the
        /// finished list before it is bound.
        /// </summary>
        private void PopulateListView()
        {
            textBoxSearch.Text = String.Empty;
            _parserRules = new List<ParserRule>();
            InsertTranslateRuleIntoListInReverseOrder();
            AddWithinTextRuleToTheListEnd();
            GenerateMessageForRules();
            _source.DataSource = _parserRules;
        }

        /// <summary>
        /// Notification messages are built only after an import of old GARLETOR settings, because only
        /// then does the image column exist.
        /// </summary>
        private void GenerateMessageForRules()
        {
            // _parserRules here is the list PopulateListView has just built, so every displayed
            // row gets a fresh message.
            if (!_importedOldFilterSettings) { return;}
            var tokenizer = new XpathTokenizer();

            foreach (var parserRule in _parserRules)
            {
               GenerateMessage(parserRule, tokenizer);
            }
        }

        /// <summary>
        /// The first prefixed token that is either mapped as a default namespace or not mapped at
        /// all decides the message and the icon. The default-namespace check runs first, so such a
        /// prefix gets the info icon rather than the warning. Tokens that pass both checks clear
        /// the message, and a selector with no tokens leaves the message unchanged.
        /// </summary>
        private void GenerateMessage(ParserRule parserRule, XpathTokenizer xpathTokenizer)
        {
            foreach (var xpathToken in xpathTokenizer.Tokenize(parserRule.XPathSelector))
            {
                if (IsDefaultNamespacePrefix(xpathToken, NamespaceSettings))
                {
                    parserRule.Message = StringResources.DefaultNsApplied;
                    parserRule.InfoImage = _infoImage.GetImage();
                    return;
                }

                if (PrefixNotMapped(xpathToken, NamespaceSettings))
                {
                    parserRule.Message = StringResources.NsPrefixNotMapped;
                    parserRule.InfoImage = _warningImage.GetImage();
                    return;    
                }

                parserRule.Message = string.Empty;
            }
        }

        /// <summary>
        /// All over an empty mapping list is true, so with no mappings every prefixed name counts
        /// as unmapped.
        /// </summary>
        static bool PrefixNotMapped(Token xpathToken, XmlNamespaceSettings namespaceSettings)
        {
            return xpathToken.TokenType == TokenType.QualifiedNameWithPrefix && namespaceSettings.Namespaces.All(ns => ns.Prefix != xpathToken.Value);
        }

        static bool IsDefaultNamespacePrefix(Token xpathToken, XmlNamespaceSettings namespaceSettings)
        {
            return xpathToken.TokenType == TokenType.QualifiedNameWithPrefix &&  namespaceSettings.Namespaces.Any(ns => ns.Prefix == xpathToken.Value && ns.IsDefaultNamespace);
        }

        private void DataBindingCompleteHandle(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ShowDisabledRulesAsGreyedOut();
        }

        /// <summary>
        /// Only disabled rows are recolored. The bound list's positions match grid rows, so index i
        /// is row i.
        /// </summary>
        private void ShowDisabledRulesAsGreyedOut()
        {
            var rules = _source.DataSource as List<ParserRule>;
            if (rules == null) return;

            var numberedRules = rules.Select((r,i) => new { rule = r, index = i });
            var disabledRules = numberedRules.Where(x => !x.rule.IsActive);
            foreach (var ruleWithIndex in disabledRules)
            {
                var row = listItemsGrid.Rows[ruleWithIndex.index];
                ChangeForegroundColorForRow(false, row);
            }
        }

        /// <summary>
        /// A within-text rule whose XPath already has a row from the translate list only adds its
        /// tag type, segmentation hint and hide setting to that row. Rules without a row are
        /// collected and appended in reverse, undoing the reversal made by UpdateSettings. For
        /// example, stored W2, W1 appends W1 and then W2.
        /// </summary>
        private void AddWithinTextRuleToTheListEnd()
        {
            var blankImage = _blankImage?.GetImage();
            var withinTextRuleList = new List<ParserRule>();
            foreach (var textRule in _xmlParserSettings.WithinTextRules)
            {
                var textParserRule = _parserRules.FirstOrDefault(r => r.XPathSelector == textRule.XPathSelector);
                if (textParserRule != null)
                {
                    textParserRule.RuleTagType = textRule.WithinText;
                    textParserRule.SegmentationHint = textRule.SegmentationHint;
                    textParserRule.CanHide = textRule.CanHide;
                }
                else
                {
                    withinTextRuleList.Add(CreateDisplayRuleProperties(textRule, blankImage));
                }
            }

            for (var i = withinTextRuleList.Count - 1; i >= 0; i--)
            {
                _parserRules.Add(withinTextRuleList[i]);
            }
        }

        /// <summary>
        /// Each rule goes to the top, so the stored order is reversed on screen. When two stored
        /// rules share an XPath, the earlier row is removed and the later one takes its place at
        /// the top.
        /// </summary>
        private void InsertTranslateRuleIntoListInReverseOrder()
        {
            var blankImage = _blankImage?.GetImage();
            foreach (var rule in _xmlParserSettings.TranslateRules)
            {
                // needed to avoid duplicated displayed rules
                var duplicatedParserRule = _parserRules.FirstOrDefault(r => r.XPathSelector == rule.XPathSelector);
                if (duplicatedParserRule != null)
                    _parserRules.Remove(duplicatedParserRule);

                var parserRule = CreateDisplayRuleProperties(rule, blankImage);
                _parserRules.Insert(0, parserRule);
            }
        }

        /// <summary>
        /// Builds a row with "inherit" translation and "no" tag type as defaults. The
        /// CreateDisplayRuleProperties overloads then overwrite whichever of these the stored rule
        /// actually defines.
        /// </summary>
        private ParserRule CreateParserRule(XmlParserRule rule, Image blankImage)
        {
            return new ParserRule(GetNamespaceUsageStatus()) {
                XPathSelector = rule.XPathSelector,
                TranslateType = "inherit",
                RuleTagType = "no",
                IsActive = rule.IsActive == "yes",
                ContextProperties = rule.XmlContextProperties,
                TagPairFormattingSettings = rule.TagPairFormattingSettings ,
                AdvancedTagProperties = rule.AdvancedTagProperties,
                WhitespaceSetting = rule.WhitespaceSetting,
                SegmentationHint = SegmentationHint.DefinedByFormatting,
                SidXPath = rule.SidXPath,
                CommentXPath = rule.CommentXPath,
                InfoImage = blankImage
            };
        }

        private ParserRule CreateDisplayRuleProperties(XmlParserWithinTextRule rule, Image image)
        {
            var parserRule = CreateParserRule(rule, image);
            parserRule.SegmentationHint = rule.SegmentationHint;
            parserRule.RuleTagType = rule.WithinText;
            parserRule.CanHide = rule.CanHide;

            return parserRule;
        }

        private ParserRule CreateDisplayRuleProperties(XmlParserTranslateRule rule, Image image)
        {
            var parserRule = CreateParserRule(rule, image);
            parserRule.TranslateType = rule.Translate;
            return parserRule;
        }

        private void upBtn_Click_1(object sender, EventArgs e)
        {
            MoveRule(-1, true);
        }

        private void downBtn_Click_1(object sender, EventArgs e)
        {
            MoveRule(1, false);
        }

        /// <summary>
        /// Moving up walks the selection from the top and moving down from the bottom, so a moved
        /// row never lands on a selected row that has not moved yet. For example, rows 2 and 3
        /// moved down: 3 goes to 4 first and then 2 goes to 3. Indices refer to _parserRules, which
        /// is why EnableToolstripButtons disables moving while a search filter is active.
        /// </summary>
        private void MoveRule(int positionIncrement, bool isMoveUp)
        {
            var indices = GetIndices(listItemsGrid.SelectedRows);

            if (indices.Length == 0)
                return;

            if (isMoveUp)
            {
                for (var counter = 0; counter < indices.Length; counter++)
                {
                    RemoveAndInsertElementAtNewPosition(positionIncrement, indices[counter]);
                }
            }
            else
            {
                for (var counter = indices.Length - 1; counter >= 0; counter--)
                {
                    RemoveAndInsertElementAtNewPosition(positionIncrement, indices[counter]);
                }
            }
        }

        /// <summary>
        /// Returns the selected row indices sorted ascending, whatever order the grid reports them
        /// in. MoveRule and EnableToolstripButtons rely on that order.
        /// </summary>
        private int[] GetIndices(DataGridViewSelectedRowCollection selectedRows)
        {
            var indices = new ArrayList();

          
            foreach (DataGridViewRow dataGridRow in selectedRows)
                indices.Add(dataGridRow.Index);
            
            var intIndices = (int[])indices.ToArray(typeof(int));
            Array.Sort(intIndices);

            return intIndices;
        }

        /// <summary>
        /// Example: currentIndex 3 with increment -1 removes the rule at 3 and inserts it at 2.
        /// Rows 3 and 2 now hold swapped rules, so both are recolored. Setting CurrentCell moves
        /// the grid focus to the moved row so it stays selected.
        /// </summary>
        private void RemoveAndInsertElementAtNewPosition(int positionIncrement, int currentIndex)
        {
            listItemsGrid.Rows[currentIndex].Selected = false;
            
            var parserRule = _parserRules.ElementAt(currentIndex);
            _parserRules.RemoveAt(currentIndex);

            var newIndex = currentIndex + positionIncrement;

            _parserRules.Insert(newIndex, parserRule);

            ChangeForegroundColorForRow(_parserRules[currentIndex].IsActive, listItemsGrid.Rows[currentIndex]);
            ChangeForegroundColorForRow(_parserRules[newIndex].IsActive, listItemsGrid.Rows[newIndex]);

            listItemsGrid.CurrentCell = listItemsGrid.Rows[newIndex].Cells[0];
            listItemsGrid.Rows[newIndex].Selected = true;
        }

        /// <summary>
        /// Edit needs exactly one selected row, while remove and enable/disable accept any
        /// non-empty selection.
        /// </summary>
        private void listItemsGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            var indices = GetIndices(listItemsGrid.SelectedRows);
            buttonRemoveRule.Enabled = indices.Length > 0;
            buttonEditRule.Enabled = indices.Length == 1;
            changeStatusBtn.Enabled = indices.Length > 0;
            SetChangeStatusButtonText();
            EnableToolstripButtons(indices);
        }

        /// <summary>
        /// Moving is blocked while filtering because filtered row indices do not match positions in
        /// _parserRules. For example, with five rules and rows 1 to 4 selected, up is enabled and
        /// down is disabled, since 4 + 1 is not below 5.
        /// </summary>
        private void EnableToolstripButtons(int[] indices)
        {
            var hasSearchText = !string.IsNullOrEmpty(textBoxSearch.Text);

            if (indices.Length == 0 || hasSearchText)
            {
                upBtn.Enabled = false;    
                downBtn.Enabled = false; 

                return;
            }

            var firstIndex = indices[0];
            var lastIndex = indices.Last();
       
            // up button is disabled when the first index is selected
            upBtn.Enabled = firstIndex != 0;
            
            // down button is disabled when the last index is selected
            downBtn.Enabled = lastIndex + 1 < _source.Count;
        }

        /// <summary>
        /// allNotActive becomes true as soon as any selected rule is active. All active gives the
        /// disable text, none active gives the enable text, and a mixed selection keeps the current
        /// text. With no selection both conditions hold and the enable text wins.
        /// </summary>
        private void SetChangeStatusButtonText()
        {
            var allActive = true;
            var allNotActive = false;
            foreach(DataGridViewRow row in listItemsGrid.SelectedRows)
            {
                var isActive = ((ParserRule)_source[row.Index]).IsActive;
                allActive &= isActive;
                allNotActive |= isActive;
            }
            if (allActive)
            {
                changeStatusBtn.Text = StringResources.DisableBtnText;
            }

            if (!allNotActive)
            {
                changeStatusBtn.Text = StringResources.EnableBtnText;
            }
        }

        /// <summary>
        /// The dialog reopens with the user's input until its XPath is unused or the user cancels.
        /// </summary>
        private void buttonAddRule_Click(object sender, EventArgs e)
        {
            // show Add dialog
            var form = new AddParserRuleForm(_showDropdownWithImportedMetadata, _importSettingsMetadata) {
                Text = StringResources.XPathRuleDialogAddCaption,
                NamespaceUsageSetting = GetNamespaceUsageStatus()
            };
            
            DialogResult status;
            do {
                status = form.ShowDialog();
                if (status == DialogResult.Cancel) {
                    return;
                }

                bool alreadyExist = _parserRules.Any(r => r.XPathSelector == form.GetXPathSelector());
                if (alreadyExist) {
                    var result = MessageBox.Show(StringResources.XPathRuleAlreadyExists, StringResources.XPathRuleAlreadyExistsTitle , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            } while (status != DialogResult.Cancel && _parserRules.Any(r => r.XPathSelector == form.GetXPathSelector()));
            
            // we only get here if the user clicked Ok
            var newRule = new ParserRule(GetNamespaceUsageStatus()) {
                XPathSelector = form.GetXPathSelector(),
                TranslateType = form.GetTranslateStatus(),
                RuleTagType = form.GetWithinTextStatus(),
                IsActive = true,
                ContextProperties = form.GetContextProperties(),
                AdvancedTagProperties = form.GetAdvancedTagProperties(),
                TagPairFormattingSettings = form.GetTagPairFormattingGroupSettings(),
                CanHide = form.GetCanHideSetting(),
                SegmentationHint = form.GetSegmentationHint(),
                WhitespaceSetting = form.GetWhitespaceSetting(),
                SidXPath = form.GetSidXPath(),
                CommentXPath = form.GetCommentXPath()
            };

            // Only when the notification column exists does the new row need the blank icon.
            if (_importedOldFilterSettings)
            {
                newRule.InfoImage = _blankImage.GetImage();
            }

            // Clearing the search rebinds _source to _parserRules, so the insert at index 0 adds
            // the rule to the real list and not to a filtered copy.
            textBoxSearch.Text = String.Empty;
            _source.Insert(0, newRule);

            SuggestAddingNewNamespaceMappingsFrom(newRule.XPathSelector);

            listItemsGrid.ClearSelection();
            listItemsGrid.Rows[0].Selected = true;
        }

        /// <summary>
        /// A wizard choice of XPath means NamespaceUsage.NotUsed and any other choice means Used.
        /// Without a choice, the stored mapping status applies.
        /// </summary>
        private NamespaceUsage GetNamespaceUsageStatus()
        {
            if (_useNamespaceMappingInWizard.HasValue)
            {
                return _useNamespaceMappingInWizard.Value ? NamespaceUsage.NotUsed : NamespaceUsage.Used;
            }

            return NamespaceSettings.NamespaceUsage;
        }

        /// <summary>
        /// Edits the ParserRule object in place, so the grid and _parserRules see the change
        /// without a rebuild.
        /// </summary>
        private void buttonEditRule_Click(object sender, EventArgs e)
        {
            var selectedRows = listItemsGrid.SelectedRows;
            
            if (selectedRows.Count == 0 || selectedRows.Count > 1) {
                return;
            }

            var currentRule = _source.Current as ParserRule;
            var form = new AddParserRuleForm(_showDropdownWithImportedMetadata, _importSettingsMetadata) {
                Text = StringResources.ParserElementEditWindowTitle,
                NamespaceUsageSetting = GetNamespaceUsageStatus()
            };

            form.SetRuleUnderEdit(currentRule);
            
            DialogResult status;
            do {
                status = form.ShowDialog();
                if (status == DialogResult.Cancel) {
                    return;
                }

                // make sure the new XPath is not already assigned (unless it's the same as the old XPath)
                var samePathRule = _parserRules.FirstOrDefault(r => r.XPathSelector == form.GetXPathSelector());
                var alreadyExist = (samePathRule != null) && (samePathRule != currentRule);
                if (alreadyExist) {
                    var result = MessageBox.Show(StringResources.XPathRuleAlreadyExists ,StringResources.XPathRuleAlreadyExistsTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            } while (status != DialogResult.Cancel && _parserRules.FirstOrDefault(r => r.XPathSelector == form.GetXPathSelector()) != null && _parserRules.FirstOrDefault(r => r.XPathSelector == form.GetXPathSelector()) != currentRule);
            
            currentRule.XPathSelector = form.GetXPathSelector();
            SuggestAddingNewNamespaceMappingsFrom(currentRule.XPathSelector);
            currentRule.TranslateType = form.GetTranslateStatus();
            currentRule.RuleTagType = form.GetWithinTextStatus();
            currentRule.AdvancedTagProperties = form.GetAdvancedTagProperties();
            currentRule.WhitespaceSetting = form.GetWhitespaceSetting();

            // A tag type of "no" marks a structure rule: it keeps context properties and loses
            // tag-pair formatting, segmentation and hiding. An inline rule gets the reverse.
            if (currentRule.RuleTagType == "no")
            {
                currentRule.ContextProperties = form.GetContextProperties();
                currentRule.TagPairFormattingSettings = new FormattingGroupSettings();
                currentRule.SegmentationHint = SegmentationHint.DefinedByFormatting;
                currentRule.CanHide = false;
            }
            else
            {
                currentRule.ContextProperties = new XmlContextProperties();
                currentRule.TagPairFormattingSettings = form.GetTagPairFormattingGroupSettings();
                currentRule.SegmentationHint = form.GetSegmentationHint();
                currentRule.CanHide = form.GetCanHideSetting();
            }

            currentRule.SidXPath = form.GetSidXPath();
            currentRule.CommentXPath = form.GetCommentXPath();
            listItemsGrid.ClearSelection();
        }

        /// <summary>
        /// Saves straight after removal, so removed rules leave the bundle without a separate save
        /// step.
        /// </summary>
        private void buttonRemoveRule_Click(object sender, EventArgs e)
        {
            RemoveRule();
            Save();
        }

        /// <summary>
        /// When the grid shows a filtered copy, removing from _source leaves _parserRules unchanged
        /// and the counts differ, so the rule is also removed from the real list. When _source is
        /// bound to _parserRules itself, RemoveAt already removed it and the counts match.
        /// </summary>
        void RemoveRule()
        {
            var result = MessageBox.Show(StringResources.XPathRemoveOneOrMoreRules, StringResources.XPathRemoveOneOrMoreRulesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No) return;
            if (listItemsGrid.SelectedRows.Count == 0) return;

            foreach (DataGridViewRow row in listItemsGrid.SelectedRows)
            {
                var rule = row.DataBoundItem as ParserRule;
                _source.RemoveAt(row.Index);

                if (_source.Count != _parserRules.Count)
                    _parserRules.Remove(rule);
            }
        }

        /// <summary>
        /// A filtered view is a new list that holds the same ParserRule objects, so edits and
        /// status changes made while filtering still reach _parserRules.
        /// </summary>
        void _textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxSearch.Text))
            {
                _source.DataSource = _parserRules;
            }
            else
            {
                var searchResults = _parserRules.Where(ContainsSearchedText).ToList();
                _source.DataSource = searchResults;

                downBtn.Enabled = false;
                upBtn.Enabled = false;
            }

            textBoxSearch.Focus();
        }

        /// <summary>
        /// Culture-aware, case-insensitive substring match on the XPath. For example, "Para"
        /// matches "//book/para".
        /// </summary>
        private bool ContainsSearchedText(ParserRule parserRule)
        {
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(parserRule.XPathSelector, textBoxSearch.Text, CompareOptions.IgnoreCase) >= 0;
        }

        /// <summary>
        /// The button's current text decides the direction, so SetChangeStatusButtonText must have
        /// run for the current selection first.
        /// </summary>
        private void ChangeStatusBtn_Click(object sender, EventArgs e)
        {
            if (changeStatusBtn.Text == StringResources.DisableBtnText){
                SetRuleActive(false);
            }else{
                SetRuleActive(true);
            }
            SetChangeStatusButtonText();
        }

        private void SetRuleActive(bool isActive)
        {
            foreach (DataGridViewRow selectedRow in listItemsGrid.SelectedRows)
            {
                ((ParserRule)_source[selectedRow.Index]).IsActive = isActive;
                ChangeForegroundColorForRow(isActive, selectedRow);
            }
        }

        /// <summary>
        /// Replaces each cell's style with a new one that sets only the text color.
        /// </summary>
        private static void ChangeForegroundColorForRow(bool isActive, DataGridViewRow selectedRow)
        {
            foreach (DataGridViewCell cell in selectedRow.Cells)
            {
                cell.Style = new DataGridViewCellStyle {ForeColor = isActive ? Color.Black : Color.Gray};
            }
        }

        private void listItemsGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listItemsGrid.SelectedRows.Count == 1)
            {
                buttonEditRule_Click(sender, e);
            }
        }

        private void listItemsGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GrayOutInactiveRules(e);
        }

        private void listItemsGrid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            ShowMessageOnIcons(e);
        }

        /// <summary>
        /// Tooltips come only from the notification column, which exists only after an import of
        /// old settings.
        /// </summary>
        private void ShowMessageOnIcons(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (!IndexIsBetweenBounds(e) || !IsImageColumn(e)) return;

            var currentRule = (ParserRule) listItemsGrid.Rows[e.RowIndex].DataBoundItem;
            e.ToolTipText = currentRule.Message;
        }

        private bool IsImageColumn(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            return e.ColumnIndex == 0 && _importedOldFilterSettings;
        }

        private bool IndexIsBetweenBounds(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            return e.RowIndex >= 0 &&
                   e.RowIndex < listItemsGrid.Rows.Count;
        }

        private void GrayOutInactiveRules(DataGridViewCellFormattingEventArgs e)
        {
            if (listItemsGrid.Rows.Count >= e.RowIndex) return;
            var currentRule = (ParserRule) listItemsGrid.Rows[e.RowIndex].DataBoundItem;
            if (currentRule.IsActive)
            {
                e.CellStyle.ForeColor = Color.Black;
            }
            else
            {
                e.CellStyle.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Runs only when namespaces are not used. Each prefix in the XPath that has no mapping is
        /// offered to the user, and accepted URIs are added as non-default mappings. They are saved
        /// and announced to the namespaces page only when the wizard chose XPath rules. Otherwise
        /// they stay in NamespaceSettings until Save.
        /// </summary>
        private void SuggestAddingNewNamespaceMappingsFrom(string xPath)
        {            
            // no more actions required
            if (GetNamespaceUsageStatus() == NamespaceUsage.Used)
                return;

            var prefixes = GetPrefixesFromXPath(xPath);

            if (prefixes.Count == 0)
                return;

            var newPrefixes = prefixes
                .Where(p => NamespaceSettings.Namespaces.All(n => n.Prefix != p))
                .ToList();

            var namespaceSettingsChanged = false;

            foreach (var prefix in newPrefixes)
            {
                var namespaceUri = SuggestAddingNamespaceMappingFor(prefix);
                if (namespaceUri != null)
                {
                    NamespaceSettings.Namespaces.Add(new XmlNamespace(prefix, namespaceUri, false));
                    namespaceSettingsChanged = true;
                }
            }

            
            if (namespaceSettingsChanged && _useNamespaceMappingInWizard.GetValueOrDefault())
            {
                NamespaceSettings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
                _eventMediator?.NamespaceSettingsChangedByParserRulesPage?.Invoke(this, new RulesEventArgs() { FileTypeDefinitionId = _fileTypeDefinitionId.Id });
            }
        }

        /// <summary>
        /// Keeps the Value of each prefixed-name token, which is what the namespace mapping
        /// prefixes are compared against. "xmlns" is dropped and repeats are removed, so each new
        /// prefix is offered once.
        /// </summary>
        private List<string> GetPrefixesFromXPath(string xPath)
        {
	        return new XpathTokenizer().Tokenize(xPath)
                .Where(t => t.TokenType == TokenType.QualifiedNameWithPrefix)
                .Where(t => t.Value != "xmlns")
                .Select(t => t.Value)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Several files can be chosen at once. Exceptions from validation or import are written to
        /// the console and rethrown.
        /// </summary>
        private void buttonImportSettings_Click(object sender, EventArgs e)
        {
            openFileDialogImportSettings.Filter = StringResources.NewXmlFileTypeImportDialogFilter;
            openFileDialogImportSettings.Multiselect = true;
            
            var result = openFileDialogImportSettings.ShowDialog();
            if (result == DialogResult.Cancel)
                return;

            try
            {
                if (!ValidateSelectedFiles())
                    return;

                ImportSettings();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// The order matters: imported rules are merged into the current settings and saved first,
        /// because TriggerRulesImportedEvent reloads everything from the bundle. Warnings are shown
        /// before errors.
        /// </summary>
        private void ImportSettings()
        {
            InitializeGeneratorAndControls();
            var generatedSettings = _settingsGenerator.ImportSettings(openFileDialogImportSettings.FileNames);
            MergeTranslateParserRules(_xmlParserSettings.TranslateRules, generatedSettings.XmlParserRulesSettings.TranslateRules);
            MergeParserRulesWithinTextRule(_xmlParserSettings.WithinTextRules, generatedSettings.XmlParserRulesSettings.WithinTextRules);
            SaveToSettingsBundle(_xmlParserSettings);
            TriggerRulesImportedEvent();
            ShowCollectedWarnings();
            ShowCollectedErrors();
        }

        /// <summary>
        /// Errors collected by the generator during the last import appear together in one message
        /// box, and nothing is shown when there are none.
        /// </summary>
        private void ShowCollectedErrors()
        {
            var errors = _settingsGenerator.ErrorMessages();
            if (string.IsNullOrEmpty(errors))
                return;
            MessageBox.Show(errors, ImportRulesResources.ImportErrorsTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowCollectedWarnings()
        {
            var warnings = _settingsGenerator.WarningMessages();
            if (string.IsNullOrEmpty(warnings))
                return;
            MessageBox.Show(warnings, ImportRulesResources.ImportWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void SaveToSettingsBundle(XmlParserSettings xmlParserRulesSettings)
        {
            xmlParserRulesSettings.SaveToSettingsBundle(_settingsBundle, _fileTypeDefinitionId.Id);
        }

        /// <summary>
        /// Any existing rule whose XPath matches a new rule is removed, walking backwards so
        /// RemoveAt does not skip entries, and then all new rules are appended. Imported rules
        /// therefore replace and follow the old ones. Duplicates within the new list are all kept.
        /// </summary>
        private void MergeParserRulesWithinTextRule(List<XmlParserWithinTextRule> originalWithinTextRule, List<XmlParserWithinTextRule> newWithinTextRule)
        {
            foreach (var newWithinRule in newWithinTextRule)
            {
                for (var rule = originalWithinTextRule.Count - 1; rule >= 0; rule--)
                {
                    if (originalWithinTextRule[rule].XPathSelector == newWithinRule.XPathSelector)
                        originalWithinTextRule.RemoveAt(rule);
                }
            }
            originalWithinTextRule.AddRange(newWithinTextRule);
        }

        /// <summary>
        /// Uses the same replace-then-append merge as the within-text rules. For example, old A, B
        /// with new B, C gives A, B(new), C.
        /// </summary>
        private void MergeTranslateParserRules(List<XmlParserTranslateRule> originalTranslateRules, List<XmlParserTranslateRule> newTranslateRules)
        {
            foreach (var translateRule in newTranslateRules)
            {
                for (var rule = originalTranslateRules.Count - 1; rule >= 0; rule--)
                {
                    if (originalTranslateRules[rule].XPathSelector == translateRule.XPathSelector)
                        originalTranslateRules.RemoveAt(rule);
                }
            }
            originalTranslateRules.AddRange(newTranslateRules);
        }

        /// <summary>
        /// Calls the handler directly rather than through the mediator, so only this page reloads
        /// here. The notification column depends on whether any selected file is an GARLETOR settings
        /// file.
        /// </summary>
        private void TriggerRulesImportedEvent()
        {
            var selectedFiles = openFileDialogImportSettings.FileNames;
            OnRulesImported(this, new RulesEventArgs
            {
                FileTypeDefinitionId = _fileTypeDefinitionId.Id,
                ImportedOldFilterSettings = selectedFiles.Any(IsGarletorSettingsFile)
            });
        }

        /// <summary>
        /// Returns false after telling the user why, and the import then stops without changing any
        /// settings.
        /// </summary>
        private bool ValidateSelectedFiles()
        {
            if (FilesWereNotSelected())
            {
                MessageBox.Show(ImportRulesResources.ShouldDefineFilePath, ImportRulesResources.ShouldDefineFileLocation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Only one GARLETOR settings file is accepted per import, although sample files may be
            // mixed with it.
            if (openFileDialogImportSettings.FileNames.Count(IsGarletorSettingsFile) > 1)
            {
                MessageBox.Show(StringResources.ImportGarletorSettingsOneAtATime, StringResources.ImportGarletorSettingsOneAtATimeTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Case-insensitive suffix match on the whole file name, without requiring a dot before the
        /// suffix.
        /// </summary>
        private static bool IsGarletorSettingsFile(string fileName)
        {
            return fileName.EndsWith("sdlftsettings", StringComparison.InvariantCultureIgnoreCase);
        }

        private bool FilesWereNotSelected()
        {
            return !_filesImported || !openFileDialogImportSettings.FileNames.Any();
        }

        /// <summary>
        /// Cancelling keyboard deletion forces removals through the Remove button and its
        /// confirmation prompt.
        /// </summary>
        private void listItemsGrid_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Returns null when the user does not confirm, and the caller then skips that prefix.
        /// </summary>
        private string SuggestAddingNamespaceMappingFor(string prefix)
        {
            var form = new AddMissingNamespaceMappingForm(prefix);
            if (form.ShowDialog() != DialogResult.OK)
                return null;
            
            return form.NamespaceUri;
        }

        /// <summary>
        /// Current grid edits are captured into the settings before the stored usage is switched to
        /// NotUsed, so UpdateUI rebuilds the same rules under the XPath column layout. The switch
        /// is persisted by the next Save.
        /// </summary>
        private void convertToXPathButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(StringResources.ConvertToXPathRulesConfirmationMessage , StringResources.ConvertToXPathRulesTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                UpdateSettings();
                NamespaceSettings.NamespaceUsage = NamespaceUsage.NotUsed;
                UpdateUI();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is edited only in code and selects whole rows, so handlers work through
        /// SelectedRows. Its events drive selection state, coloring, tooltips and editing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParserRulesControl));
            this.openFileDialogImportSettings = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxRules = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEditRule = new System.Windows.Forms.Button();
            this.buttonRemoveRule = new System.Windows.Forms.Button();
            this.buttonAddRule = new System.Windows.Forms.Button();
            this.convertToXPathButton = new System.Windows.Forms.Button();
            this.buttonImportSettings = new System.Windows.Forms.Button();
            this.changeStatusBtn = new System.Windows.Forms.Button();
            this.upBtn = new System.Windows.Forms.Button();
            this.downBtn = new System.Windows.Forms.Button();
            this.listItemsGrid = new System.Windows.Forms.DataGridView();
            this.groupBoxRules.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listItemsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialogImportSettings
            // 
            resources.ApplyResources(this.openFileDialogImportSettings, "openFileDialogImportSettings");
            // 
            // groupBoxRules
            // 
            resources.ApplyResources(this.groupBoxRules, "groupBoxRules");
            this.groupBoxRules.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxRules.Name = "groupBoxRules";
            this.groupBoxRules.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.listItemsGrid, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSearch, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxSearch
            // 
            resources.ApplyResources(this.textBoxSearch, "textBoxSearch");
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.TextChanged += new System.EventHandler(this._textBoxSearch_TextChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.buttonEditRule, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonRemoveRule, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonAddRule, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.convertToXPathButton, 8, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonImportSettings, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.changeStatusBtn, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.upBtn, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.downBtn, 5, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // buttonEditRule
            // 
            resources.ApplyResources(this.buttonEditRule, "buttonEditRule");
            this.buttonEditRule.Name = "buttonEditRule";
            this.buttonEditRule.UseVisualStyleBackColor = true;
            this.buttonEditRule.Click += new System.EventHandler(this.buttonEditRule_Click);
            // 
            // buttonRemoveRule
            // 
            resources.ApplyResources(this.buttonRemoveRule, "buttonRemoveRule");
            this.buttonRemoveRule.Name = "buttonRemoveRule";
            this.buttonRemoveRule.UseVisualStyleBackColor = true;
            this.buttonRemoveRule.Click += new System.EventHandler(this.buttonRemoveRule_Click);
            // 
            // buttonAddRule
            // 
            resources.ApplyResources(this.buttonAddRule, "buttonAddRule");
            this.buttonAddRule.Name = "buttonAddRule";
            this.buttonAddRule.UseVisualStyleBackColor = true;
            this.buttonAddRule.Click += new System.EventHandler(this.buttonAddRule_Click);
            // 
            // convertToXPathButton
            // 
            resources.ApplyResources(this.convertToXPathButton, "convertToXPathButton");
            this.convertToXPathButton.Name = "convertToXPathButton";
            this.convertToXPathButton.UseVisualStyleBackColor = true;
            this.convertToXPathButton.Click += new System.EventHandler(this.convertToXPathButton_Click);
            // 
            // buttonImportSettings
            // 
            resources.ApplyResources(this.buttonImportSettings, "buttonImportSettings");
            this.buttonImportSettings.Name = "buttonImportSettings";
            this.buttonImportSettings.UseVisualStyleBackColor = true;
            this.buttonImportSettings.Click += new System.EventHandler(this.buttonImportSettings_Click);
            // 
            // changeStatusBtn
            // 
            resources.ApplyResources(this.changeStatusBtn, "changeStatusBtn");
            this.changeStatusBtn.Name = "changeStatusBtn";
            this.changeStatusBtn.UseVisualStyleBackColor = true;
            this.changeStatusBtn.Click += new System.EventHandler(this.ChangeStatusBtn_Click);
            // 
            // upBtn
            // 
            resources.ApplyResources(this.upBtn, "upBtn");
            this.upBtn.Name = "upBtn";
            this.upBtn.UseVisualStyleBackColor = true;
            this.upBtn.Click += new System.EventHandler(this.upBtn_Click_1);
            // 
            // downBtn
            // 
            resources.ApplyResources(this.downBtn, "downBtn");
            this.downBtn.Name = "downBtn";
            this.downBtn.UseVisualStyleBackColor = true;
            this.downBtn.Click += new System.EventHandler(this.downBtn_Click_1);
            // 
            // listItemsGrid
            // 
            this.listItemsGrid.AllowUserToAddRows = false;
            this.listItemsGrid.AllowUserToResizeRows = false;
            this.listItemsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.listItemsGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.listItemsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.listItemsGrid, "listItemsGrid");
            this.listItemsGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.listItemsGrid.Name = "listItemsGrid";
            this.listItemsGrid.RowHeadersVisible = false;
            this.listItemsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listItemsGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.listItemsGrid_CellFormatting);
            this.listItemsGrid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.listItemsGrid_CellToolTipTextNeeded);
            this.listItemsGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DataBindingCompleteHandle);
            this.listItemsGrid.SelectionChanged += new System.EventHandler(this.listItemsGrid_SelectedIndexChanged);
            this.listItemsGrid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.listItemsGrid_UserDeletingRow);
            this.listItemsGrid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listItemsGrid_MouseDoubleClick);
            // 
            // ParserRulesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxRules);
            this.Name = "ParserRulesControl";
            this.groupBoxRules.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listItemsGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
