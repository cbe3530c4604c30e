/*
 * Edits how embedded content inside XML is processed: a master checkbox enables three radio
 * choices, which are CDATA with one processor id, element rules mapping parser XPath selectors to
 * processor ids, and document structure infos backed by legacy regex settings. Assigning Settings
 * or ParserSettings rebuilds the whole view through UpdateControl. EnableButtons then recomputes
 * enabled states, the translate rules still free for mapping, and the row to reselect. The add,
 * edit and remove handlers change the EmbeddedProcessorRules collection first and then redraw the
 * list view from it, so list rows and collection entries share indexes. UpdateSettings copies the
 * controls back and writes both settings objects into SettingsBundle under
 * FileTypeConfigurationId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Xml2.Template;
using Filters.UI.Common.AdministrationUI;
using Filters.UI.Common.Processors.Logic;
using Filters.UI.Common.Processors.WinUI;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xml2.EmbeddedContent
{
	/// <summary>
	/// Implements IFileTypeSettingsAware through the Settings property, whose setter redraws the
	/// control.
	/// </summary>
	public class EmbeddedContentSettingsControl : UserControl, IFileTypeSettingsAware<EmbeddedContentProcessingSettings>
	{
		/// <summary>
		/// Row of listViewEmbeddedContentProcessors that EnableButtons reselects; -1 means none,
		/// and the handlers set it to the row they just added, edited or removed near.
		/// </summary>
		private int _lastSelectedIndex; 
		/// <summary>
		/// Translate rules with no processor mapped yet, offered to the add and edit dialogs;
		/// rebuilt by GetParserRulesForCombobox on each EnableButtons call and patched by the add
		/// and remove handlers in between.
		/// </summary>
		private List<XmlParserTranslateRule> _parserRulesWithoutProcessor;

		/// <summary>
		/// Working settings whose rule collection the handlers edit in place; it reaches
		/// SettingsBundle only in UpdateSettings.
		/// </summary>
		EmbeddedContentProcessingSettings _embeddedSettings;
		private IList<string> _subContentFileTypeConfigurationIds;
		private XmlParserSettings _parserSettings;
		/// <summary>
		/// Deferred LINQ query from GetStructureRulesFromSettings, so it re-reads ParserSettings
		/// each time it is enumerated; null until UpdateControl or the elements radio handler
		/// assigns it.
		/// </summary>
		private IEnumerable<XmlParserTranslateRule> _structureRules;
		private EmbeddedContentRegexSettings _legacyEmbeddedContentSettings;

		/// <summary>
		/// Defaults let the control exist before its settings are assigned; _lastSelectedIndex
		/// starts at -1 so EnableButtons picks the first row.
		/// </summary>
		public EmbeddedContentSettingsControl()
		{
			InitializeComponent();
			_lastSelectedIndex = -1;
			_parserRulesWithoutProcessor = new List<XmlParserTranslateRule>();
			_embeddedSettings = new EmbeddedContentProcessingSettings();
			_subContentFileTypeConfigurationIds = new List<string>();
		}

		/// <summary>
		/// Keeps the structure rules whose XPathSelector no mapped processor rule uses, in reversed
		/// order. Example: structure rules a, b, c with b mapped give [c, a]. Needs _structureRules
		/// set first.
		/// </summary>
		private void GetParserRulesForCombobox()
		{
			var parserRulesWithMappedProcessors = _embeddedSettings.EmbeddedProcessorRules.Select(processor => processor.ParserRuleXPathSelector).ToList();
			_parserRulesWithoutProcessor =_structureRules.Where(rule => !parserRulesWithMappedProcessors.Contains(rule.XPathSelector )).Reverse().ToList();
		}

		/// <summary>
		/// Drops every translate rule whose selector matches a WithinTextRules entry with
		/// WithinText exactly "yes". Example: translate selectors a, b, c and such an inline rule
		/// for b yield a, c; an inline rule with any other WithinText value drops nothing.
		/// </summary>
		private IEnumerable<XmlParserTranslateRule> GetStructureRulesFromSettings()
		{
			var inlineRules = ParserSettings.WithinTextRules.Where(rule => rule.WithinText == "yes");

			return ParserSettings.TranslateRules.Where(rule => inlineRules.All(inlineRule => inlineRule.XPathSelector != rule.XPathSelector)  );
		}

		/// <summary>
		/// Redraws everything from _embeddedSettings, ParserSettings and LegacyProcessorRules;
		/// called by the Settings and ParserSettings setters, so it uses whatever the other
		/// property holds at that moment.
		/// </summary>
		public void UpdateControl()
		{
			UpdateParserRulesListView();
			UpdateStructureInfoListView();
			// This must run before EnableButtons, which calls GetParserRulesForCombobox, and that
			// method filters _structureRules. Setting Checked below raises handlers that call it.
			_structureRules = GetStructureRulesFromSettings();
			// When a value changes, the checkbox and the first two radios raise CheckedChanged
			// handlers that call EnableButtons on a partly updated view; the final EnableButtons
			// call settles the state.
			processEmbeddedContentCheckBox.Checked = _embeddedSettings.ProcessEmbeddedContent;
			processEmbeddedFromElementsRadioBtn.Checked = _embeddedSettings.ProcessEmbeddedContentInsideElements;
			processCdataRadioBtn.Checked = _embeddedSettings.ProcessEmbeddedContentInsideCdata;
			docStructInfoRadioBtn.Checked = _embeddedSettings.ProcessDocStructInfoEmbeddedContent;

			// The combo is filled from the ids known now; a later
			// SubContentFileTypeConfigurationIds assignment shows up only after the next
			// UpdateControl.
			cdataProcessorComboBox.Initialize(_subContentFileTypeConfigurationIds, _embeddedSettings.CdataProcessorId);
			EnableButtons();
		}

		private void UpdateStructureInfoListView()
		{
			// Before LegacyProcessorRules is assigned, the list is left as it is.
			if (LegacyProcessorRules == null)
			{
				return;
			}

			structureInfoListView.Items.Clear();

			foreach (var item in LegacyProcessorRules.StructureInfos)
			{
				structureInfoListView.Items.Add(item);
			}
		}

		/// <summary>
		/// Updates the settings object on application componentById confirmation.
		/// </summary>
		public void UpdateSettings()
		{
			// SaveCdataSettings only sets values, so it runs before the Save methods that write into
			// SettingsBundle under FileTypeConfigurationId.
			_embeddedSettings.ProcessEmbeddedContent =
				processEmbeddedContentCheckBox.Checked;
			_embeddedSettings.ProcessDocStructInfoEmbeddedContent  =
				docStructInfoRadioBtn.Checked;

			SaveCdataSettings();
			SaveRulesAndProcessorMatch();
			SaveStructureInfoAndRegexRuleMatch();
		}

		/// <summary>
		/// CdataProcessorId is kept only while the combo is enabled, which EnableButtons ties to
		/// the CDATA radio being checked and enabled; otherwise null is stored.
		/// </summary>
		private void SaveCdataSettings()
		{
			_embeddedSettings.ProcessEmbeddedContentInsideCdata = processCdataRadioBtn.Checked;
			_embeddedSettings.CdataProcessorId = cdataProcessorComboBox.Enabled ? cdataProcessorComboBox.SelectedFileTypeId : null;
		}

		/// <summary>
		/// Because StructureInfos is cleared first, a document-structure choice that is unchecked
		/// or disabled saves Enabled as false with an empty list.
		/// </summary>
		private void SaveStructureInfoAndRegexRuleMatch()
		{
			// persist the regex-settings in the associated processor class -> however, save the MatchingRules in their original instance so
			// that new values can be used to save, without being overwritten by the saved settings
			LegacyProcessorRules.StructureInfos.Clear();
			LegacyProcessorRules.Enabled = IsCheckedAndEnabled(docStructInfoRadioBtn);
			if (IsCheckedAndEnabled(docStructInfoRadioBtn))
			{
				foreach (ListViewItem item in structureInfoListView.Items)
				{
					LegacyProcessorRules.StructureInfos.Add(item.Text);
				}
			}
			LegacyProcessorRules.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
		}

		/// <summary>
		/// Rebuilds EmbeddedProcessorRules from the rows' Tag objects in display order, then writes
		/// _embeddedSettings, so every field set earlier in UpdateSettings is saved with it.
		/// </summary>
		private void SaveRulesAndProcessorMatch()
		{
			_embeddedSettings.ProcessEmbeddedContentInsideElements = processEmbeddedFromElementsRadioBtn.Checked;
			_embeddedSettings.EmbeddedProcessorRules.Clear();
			foreach (ListViewItem item in listViewEmbeddedContentProcessors.Items)
			{
				var rule = (EmbeddedProcessorRule) item.Tag;
				_embeddedSettings.EmbeddedProcessorRules.Add(rule);
			}

			_embeddedSettings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
		}

		/// <summary>
		/// One row per rule in collection order: selector as text, processor id as sub item, the
		/// rule itself as Tag. The edit and remove handlers rely on this order to use a row index
		/// as a collection index.
		/// </summary>
		private void UpdateParserRulesListView()
		{
			listViewEmbeddedContentProcessors.Items.Clear();
			foreach (EmbeddedProcessorRule embeddedProcessorRule in _embeddedSettings.EmbeddedProcessorRules)
			{
				var item = new ListViewItem{Text=embeddedProcessorRule.ParserRuleXPathSelector, Tag=embeddedProcessorRule};
				item.SubItems.Add(embeddedProcessorRule.EmbeddedProcessorId);
				listViewEmbeddedContentProcessors.Items.Add(item);
			}
		}

		/// <summary>
		/// Derives all enabled states from the checkbox and radios, refreshes the free-rule list
		/// and reselects _lastSelectedIndex; called after every change in this control.
		/// </summary>
		private void EnableButtons()
		{
			processEmbeddedFromElementsRadioBtn.Enabled = processEmbeddedContentCheckBox.Checked;
			processCdataRadioBtn.Enabled = processEmbeddedContentCheckBox.Checked;
			docStructInfoRadioBtn.Enabled = processEmbeddedContentCheckBox.Checked;
			cdataProcessorComboBox.Enabled = IsCheckedAndEnabled(processCdataRadioBtn);

			GetParserRulesForCombobox();
			UpdateEnabledStateForStructureButtons();

			tableLayoutPanelEmbeddedContent.Enabled = IsCheckedAndEnabled(processEmbeddedFromElementsRadioBtn);
			structureInfoListView.Enabled = IsCheckedAndEnabled(docStructInfoRadioBtn);
			addParserRuleButton.Enabled = true;
			editParserRuleButton.Enabled = false;
			removeParserRuleButton.Enabled = false;

			// With no free translate rules, adding stays possible only when InsertXPathSelector is
			// set.
			if (_parserRulesWithoutProcessor.Count == 0 && !InsertXPathSelector)
			{
				addParserRuleButton.Enabled = false;
			}

			// Edit and remove stay disabled here, as reset above.
			if (listViewEmbeddedContentProcessors.Items.Count <= 0 || !processEmbeddedFromElementsRadioBtn.Checked)
			{
				listViewEmbeddedContentProcessors.SelectedIndices.Clear();
				listViewEmbeddedContentProcessors.Select();
				return;
			}

			// -1 means no row was chosen yet, and an index past the rows (left from settings with
			// more rules) is out of range, so the first row is used.
			if (_lastSelectedIndex == -1 || _lastSelectedIndex >= listViewEmbeddedContentProcessors.Items.Count)
			{
				_lastSelectedIndex = 0;
			}
			listViewEmbeddedContentProcessors.Items[_lastSelectedIndex].Selected = true;
			listViewEmbeddedContentProcessors.Select();
			editParserRuleButton.Enabled = true;
			removeParserRuleButton.Enabled = true;
		}

		/// <summary>
		/// The dialog gets the free translate rules and the existing mappings; any result other
		/// than OK changes nothing.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{	
			var dialog = new AddEditEmbeddedContentDataForm(DialogMode.Add, InsertXPathSelector)
			{
				SubContentFileTypeConfigurationIds = _subContentFileTypeConfigurationIds,
				ParserRules = _parserRulesWithoutProcessor,
				EmbeddedProcessor = new EmbeddedProcessorRule(),
				RegexMatchRules = LegacyProcessorRules.MatchRules,
				CreatedEmbeddedProcessorRules = GetExistingEmbeddedProcessorRules()
			};
			dialog.InitializeComboBoxes(null);

			var result = dialog.ShowDialog();

			if (!result.Equals(DialogResult.OK))
			{
				return;
			}

			var selectedParserRule = dialog.EmbeddedProcessor.ParserRuleXPathSelector;
			// The chosen selector may be missing from the free list, so removal is conditional.
			var rule =_parserRulesWithoutProcessor.FirstOrDefault(r => r.XPathSelector == selectedParserRule);
			if (rule != null)
			{
				_parserRulesWithoutProcessor.Remove(rule);
			}
			// A fresh rule copies the dialog's two values rather than storing
			// dialog.EmbeddedProcessor.
			_embeddedSettings.EmbeddedProcessorRules.Add(new EmbeddedProcessorRule
				{
					EmbeddedProcessorId = dialog.EmbeddedProcessor.EmbeddedProcessorId,
					ParserRuleXPathSelector = dialog.EmbeddedProcessor.ParserRuleXPathSelector,
				});
			// Points at the appended rule, which is the last row after the redraw.
			_lastSelectedIndex = _embeddedSettings.EmbeddedProcessorRules.Count - 1;
			UpdateParserRulesListView();
			EnableButtons();
		}

		/// <summary>
		/// Tags are the same rule objects held in EmbeddedProcessorRules, since each redraw takes
		/// them from there.
		/// </summary>
		private List<EmbeddedProcessorRule> GetExistingEmbeddedProcessorRules()
		{
			var rules = new List<EmbeddedProcessorRule>();
			foreach (ListViewItem item in listViewEmbeddedContentProcessors.Items)
			{
				var rule = (EmbeddedProcessorRule) item.Tag;
				rules.Add(rule);
			}
			return rules;
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
			{
				return;
			}

			// MultiSelect is off on this list, so this is the only selected row, and its index is
			// also its index in EmbeddedProcessorRules.
			var item = listViewEmbeddedContentProcessors.SelectedItems[0];
			var selectedProcessor = item.Tag as EmbeddedProcessorRule;
			var indexInEmbeddedProcessorRuleCollection = listViewEmbeddedContentProcessors.Items.IndexOf(item);

			var dialog = new AddEditEmbeddedContentDataForm(DialogMode.Edit, InsertXPathSelector)
			{
				EmbeddedProcessor = selectedProcessor,
				SubContentFileTypeConfigurationIds = _subContentFileTypeConfigurationIds,
				RegexMatchRules = LegacyProcessorRules.MatchRules,
				ParserRules = _parserRulesWithoutProcessor,
				CreatedEmbeddedProcessorRules = GetExistingEmbeddedProcessorRules()
			};

			// The matching translate rule, or null when none has this selector, seeds the dialog's
			// combo boxes.
			if (selectedProcessor != null)
			{
				var xmlParserTranslateRule = ParserSettings.TranslateRules.FirstOrDefault(r => r.XPathSelector == selectedProcessor.ParserRuleXPathSelector);
				dialog.InitializeComboBoxes(xmlParserTranslateRule);
			}

			var result = dialog.ShowDialog();

			if (!result.Equals(DialogResult.OK))
			{
				// A cancelled edit still redraws and reselects the same row.
				_lastSelectedIndex = indexInEmbeddedProcessorRuleCollection;
				UpdateParserRulesListView();
				EnableButtons();
				return;
			}

			// Replacing at the same index keeps the rule's position and the row order.
			_embeddedSettings.EmbeddedProcessorRules.RemoveAt(indexInEmbeddedProcessorRuleCollection);
			_embeddedSettings.EmbeddedProcessorRules.Insert(indexInEmbeddedProcessorRuleCollection,
			                                                new EmbeddedProcessorRule
			                                                	{
			                                                		EmbeddedProcessorId = dialog.EmbeddedProcessor.EmbeddedProcessorId,
			                                                		ParserRuleXPathSelector = dialog.EmbeddedProcessor.ParserRuleXPathSelector,
			                                                	});
			_lastSelectedIndex = indexInEmbeddedProcessorRuleCollection;
			UpdateParserRulesListView();
			EnableButtons();
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
			{
				return;
			}

			var indexInEmbeddedProcessorRuleCollection =
				listViewEmbeddedContentProcessors.Items.IndexOf(
					listViewEmbeddedContentProcessors.SelectedItems[0]);
			// The row is still in the list view here because the redraw comes later, so
			// SelectedItems[0].Text below still gives the removed selector.
			_embeddedSettings.EmbeddedProcessorRules.RemoveAt(indexInEmbeddedProcessorRuleCollection);

			var selectedParserRule =
				ParserSettings.TranslateRules.FirstOrDefault(
					r => r.XPathSelector ==
						 listViewEmbeddedContentProcessors.SelectedItems[0].Text);
			// Returns the selector's translate rule to the free list; EnableButtons rebuilds that
			// list afterwards.
			_parserRulesWithoutProcessor.Add(selectedParserRule);
			// Selects the row above the removed one. Example: removing row 2 of 3 gives 1;
			// removing row 0 gives -1, which EnableButtons turns into 0; an empty collection also
			// resets to -1.
			_lastSelectedIndex = indexInEmbeddedProcessorRuleCollection - 1;
			if(_embeddedSettings.EmbeddedProcessorRules.Count == 0)
			{
				_lastSelectedIndex = -1;
			}
			UpdateParserRulesListView();
			EnableButtons();
		}

		/// <summary>
		/// Refreshes the structure-rule query before EnableButtons reads it.
		/// </summary>
		private void processEmbeddedFromElementsRadioBtn_CheckedChanged(object sender, EventArgs e)
		{
			_structureRules = GetStructureRulesFromSettings();
			EnableButtons();
		}

		private void processCdataRadioBtn_CheckedChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Checking the CDATA radio in CheckFirstRadioButton raises its handler, which calls
		/// EnableButtons again with that choice.
		/// </summary>
		private void processEmbeddedContentCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			EnableButtons();
			CheckFirstRadioButton();
		}

		/// <summary>
		/// Once processing is switched on with no radio checked, the CDATA option becomes the
		/// choice.
		/// </summary>
		private void CheckFirstRadioButton()
		{
			if (processEmbeddedContentCheckBox.Checked && AllRadioButtonUnchecked())
			{
				processCdataRadioBtn.Checked = true;
			}
		}

		/// <summary>
		/// Counts only radios placed directly in tableLayoutPanelProcessContextData, where all
		/// three choices sit.
		/// </summary>
		private bool AllRadioButtonUnchecked()
		{
			return tableLayoutPanelProcessContextData.Controls.OfType<RadioButton>().All(r => !r.Checked);
		}

		/// <summary>
		/// The form receives the MatchRules object; its dialog result is not inspected here.
		/// </summary>
		private void configureRegexRulesButton_Click(object sender, EventArgs e)
		{
			var configForm = new LegacyEmbeddedContentConfigurationForm(LegacyProcessorRules.MatchRules);
			configForm.ShowDialog(this);
		}

		/// <summary>
		/// Adds the picked structure info only on OK and when no row has the same text, then
		/// selects the new last row.
		/// </summary>
		private void addStructureInfoBtn_Click(object sender, EventArgs e)
		{
			var form = new DocumentStructureForm();
			if (form.ShowDialog(this) == DialogResult.OK && StructureInfoIsUnique(form.SelectedStructureInfo))
			{
				structureInfoListView.Items.Add(form.SelectedStructureInfo);
				UpdateEnabledStateForStructureButtons();
				structureInfoListView.SelectedIndices.Clear();
				structureInfoListView.SelectedIndices.Add(structureInfoListView.Items.Count - 1);
			}
		}

		/// <summary>
		/// Exact, case-sensitive comparison with each row's text; an empty list gives true.
		/// </summary>
		private bool StructureInfoIsUnique(string selectedStructureInfo)
		{
			foreach (ListViewItem item in structureInfoListView.Items)
			{
				if (item.Text == selectedStructureInfo)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// structureInfoListView keeps the default MultiSelect, so with several rows selected only
		/// the first is removed.
		/// </summary>
		private void removeStructureInfoBtn_Click(object sender, EventArgs e)
		{
			if (structureInfoListView.SelectedItems.Count == 0)
			{
				return;
			}

			var item = structureInfoListView.SelectedItems[0];
			if (item != null)
			{
				structureInfoListView.Items.Remove(item);
				UpdateEnabledStateForStructureButtons();
			}
		}

		/// <summary>
		/// Add and regex configuration follow the document-structure choice; remove also needs at
		/// least one row.
		/// </summary>
		private void UpdateEnabledStateForStructureButtons()
		{
			addStructureInfoBtn.Enabled = IsCheckedAndEnabled(docStructInfoRadioBtn);
			configureRegexRulesButton.Enabled = IsCheckedAndEnabled(docStructInfoRadioBtn);
			removeStructureInfoBtn.Enabled = structureInfoListView.Items.Count != 0 &&
											 IsCheckedAndEnabled(docStructInfoRadioBtn);
		}

		/// <summary>
		/// Uses the radio's own Enabled flag, which EnableButtons sets from the master checkbox
		/// before asking.
		/// </summary>
		private bool IsCheckedAndEnabled(RadioButton radioButton)
		{
			return radioButton.Checked && radioButton.Enabled;
		}

		/// <summary>
		/// Write-only for callers; read when UpdateSettings saves both settings objects.
		/// </summary>
		public ISettingsBundle SettingsBundle { private get; set; }

		public string FileTypeConfigurationId { private get; set; }

		/// <summary>
		/// Stores the list without redrawing; the next UpdateControl and the add and edit dialogs
		/// read it.
		/// </summary>
		public IList<string> SubContentFileTypeConfigurationIds
		{
			set { _subContentFileTypeConfigurationIds = value; }
		}

		/// <summary>
		/// Assigning redraws the control, since the free translate rules are derived from these
		/// settings.
		/// </summary>
		public XmlParserSettings ParserSettings
		{
			private get { return _parserSettings; }
			set
			{
				_parserSettings = value;
				UpdateControl();
			}
		}

		/// <summary>
		/// Assigning replaces the working object and redraws; the getter returns the object
		/// UpdateSettings fills.
		/// </summary>
		public EmbeddedContentProcessingSettings Settings
		{
			get { return _embeddedSettings; }
			set
			{
				_embeddedSettings = value;
				UpdateControl();
			}
		}

		/// <summary>
		/// Assigning refreshes only the structure info list; enabled states stay as they were.
		/// </summary>
		public EmbeddedContentRegexSettings LegacyProcessorRules
		{
			private get { return _legacyEmbeddedContentSettings; }
			set
			{
				_legacyEmbeddedContentSettings = value;
				UpdateStructureInfoListView();
			}
		}

		/// <summary>
		/// When true, adding stays enabled with no free translate rules; the value is also passed
		/// to the add and edit dialogs.
		/// </summary>
		public bool InsertXPathSelector { get; set; }

		/// <summary>
		/// Wired to Click, not CheckedChanged, so it runs only on clicks; programmatic changes
		/// reach EnableButtons through UpdateControl or the other radios' handlers.
		/// </summary>
		private void docStructInfoRadioBtn_CheckedChanged_1(object sender, EventArgs e)
		{
			EnableButtons();
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the controls in nested table panels, takes texts and sizes from the resource file
		/// and attaches the handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(EmbeddedContentSettingsControl));
			this.groupBoxEmbeddedContent = new GroupBox();
			this.tableLayoutPanelProcessContextData = new TableLayoutPanel();
			this.tableLayoutPanelEmbeddedContent = new TableLayoutPanel();
			this.removeParserRuleButton = new Button();
			this.editParserRuleButton = new Button();
			this.listViewEmbeddedContentProcessors = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.addParserRuleButton = new Button();
			this.docStructInfoRadioBtn = new RadioButton();
			this.processEmbeddedContentCheckBox = new CheckBox();
			this.processEmbeddedFromElementsRadioBtn = new RadioButton();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.label1 = new Label();
			this.structureInfoListView = new ListView();
			this.columnHeader3 = new ColumnHeader();
			this.addStructureInfoBtn = new Button();
			this.removeStructureInfoBtn = new Button();
			this.configureRegexRulesButton = new Button();
			this.processCdataRadioBtn = new RadioButton();
			this.cdataProcessorComboBox = new EmbeddedProcessorIdComboBox();
			this.groupBoxEmbeddedContent.SuspendLayout();
			this.tableLayoutPanelProcessContextData.SuspendLayout();
			this.tableLayoutPanelEmbeddedContent.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxEmbeddedContent
			// 
			resources.ApplyResources(this.groupBoxEmbeddedContent, "groupBoxEmbeddedContent");
			this.groupBoxEmbeddedContent.Controls.Add(this.tableLayoutPanelProcessContextData);
			this.groupBoxEmbeddedContent.Name = "groupBoxEmbeddedContent";
			this.groupBoxEmbeddedContent.TabStop = false;
			// 
			// tableLayoutPanelProcessContextData
			// 
			resources.ApplyResources(this.tableLayoutPanelProcessContextData, "tableLayoutPanelProcessContextData");
			this.tableLayoutPanelProcessContextData.Controls.Add(this.tableLayoutPanelEmbeddedContent, 1, 4);
			this.tableLayoutPanelProcessContextData.Controls.Add(this.docStructInfoRadioBtn, 1, 7);
			this.tableLayoutPanelProcessContextData.Controls.Add(this.processEmbeddedContentCheckBox, 0, 0);
			this.tableLayoutPanelProcessContextData.Controls.Add(this.processEmbeddedFromElementsRadioBtn, 1, 3);
			this.tableLayoutPanelProcessContextData.Controls.Add(this.tableLayoutPanel1, 1, 9);
			this.tableLayoutPanelProcessContextData.Controls.Add(this.processCdataRadioBtn, 1, 2);
			this.tableLayoutPanelProcessContextData.Controls.Add(this.cdataProcessorComboBox, 2, 2);
			this.tableLayoutPanelProcessContextData.Name = "tableLayoutPanelProcessContextData";
			// 
			// tableLayoutPanelEmbeddedContent
			// 
			resources.ApplyResources(this.tableLayoutPanelEmbeddedContent, "tableLayoutPanelEmbeddedContent");
			this.tableLayoutPanelProcessContextData.SetColumnSpan(this.tableLayoutPanelEmbeddedContent, 2);
			this.tableLayoutPanelEmbeddedContent.Controls.Add(this.removeParserRuleButton, 1, 2);
			this.tableLayoutPanelEmbeddedContent.Controls.Add(this.editParserRuleButton, 1, 1);
			this.tableLayoutPanelEmbeddedContent.Controls.Add(this.listViewEmbeddedContentProcessors, 0, 0);
			this.tableLayoutPanelEmbeddedContent.Controls.Add(this.addParserRuleButton, 1, 0);
			this.tableLayoutPanelEmbeddedContent.Name = "tableLayoutPanelEmbeddedContent";
			// 
			// removeParserRuleButton
			// 
			resources.ApplyResources(this.removeParserRuleButton, "removeParserRuleButton");
			this.removeParserRuleButton.Name = "removeParserRuleButton";
			this.removeParserRuleButton.UseVisualStyleBackColor = true;
			this.removeParserRuleButton.Click += new EventHandler(this.removeButton_Click);
			// 
			// editParserRuleButton
			// 
			resources.ApplyResources(this.editParserRuleButton, "editParserRuleButton");
			this.editParserRuleButton.Name = "editParserRuleButton";
			this.editParserRuleButton.UseVisualStyleBackColor = true;
			this.editParserRuleButton.Click += new EventHandler(this.editButton_Click);
			// 
			// listViewEmbeddedContentProcessors
			// 
			this.listViewEmbeddedContentProcessors.Columns.AddRange(new ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			resources.ApplyResources(this.listViewEmbeddedContentProcessors, "listViewEmbeddedContentProcessors");
			this.listViewEmbeddedContentProcessors.FullRowSelect = true;
			this.listViewEmbeddedContentProcessors.HideSelection = false;
			this.listViewEmbeddedContentProcessors.MultiSelect = false;
			this.listViewEmbeddedContentProcessors.Name = "listViewEmbeddedContentProcessors";
			this.tableLayoutPanelEmbeddedContent.SetRowSpan(this.listViewEmbeddedContentProcessors, 6);
			this.listViewEmbeddedContentProcessors.UseCompatibleStateImageBehavior = false;
			this.listViewEmbeddedContentProcessors.View = View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// addParserRuleButton
			// 
			resources.ApplyResources(this.addParserRuleButton, "addParserRuleButton");
			this.addParserRuleButton.Name = "addParserRuleButton";
			this.addParserRuleButton.UseVisualStyleBackColor = true;
			this.addParserRuleButton.Click += new EventHandler(this.addButton_Click);
			// 
			// docStructInfoRadioBtn
			// 
			resources.ApplyResources(this.docStructInfoRadioBtn, "docStructInfoRadioBtn");
			this.tableLayoutPanelProcessContextData.SetColumnSpan(this.docStructInfoRadioBtn, 2);
			this.docStructInfoRadioBtn.Name = "docStructInfoRadioBtn";
			this.docStructInfoRadioBtn.TabStop = true;
			this.docStructInfoRadioBtn.UseVisualStyleBackColor = true;
			this.docStructInfoRadioBtn.Click += new EventHandler(this.docStructInfoRadioBtn_CheckedChanged_1);
			// 
			// processEmbeddedContentCheckBox
			// 
			resources.ApplyResources(this.processEmbeddedContentCheckBox, "processEmbeddedContentCheckBox");
			this.tableLayoutPanelProcessContextData.SetColumnSpan(this.processEmbeddedContentCheckBox, 3);
			this.processEmbeddedContentCheckBox.Name = "processEmbeddedContentCheckBox";
			this.processEmbeddedContentCheckBox.UseVisualStyleBackColor = true;
			this.processEmbeddedContentCheckBox.CheckedChanged += new EventHandler(this.processEmbeddedContentCheckBox_CheckedChanged);
			// 
			// processEmbeddedFromElementsRadioBtn
			// 
			resources.ApplyResources(this.processEmbeddedFromElementsRadioBtn, "processEmbeddedFromElementsRadioBtn");
			this.tableLayoutPanelProcessContextData.SetColumnSpan(this.processEmbeddedFromElementsRadioBtn, 2);
			this.processEmbeddedFromElementsRadioBtn.Name = "processEmbeddedFromElementsRadioBtn";
			this.processEmbeddedFromElementsRadioBtn.TabStop = true;
			this.processEmbeddedFromElementsRadioBtn.UseVisualStyleBackColor = true;
			this.processEmbeddedFromElementsRadioBtn.CheckedChanged += new EventHandler(this.processEmbeddedFromElementsRadioBtn_CheckedChanged);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanelProcessContextData.SetColumnSpan(this.tableLayoutPanel1, 2);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.structureInfoListView, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.addStructureInfoBtn, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.removeStructureInfoBtn, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.configureRegexRulesButton, 2, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label1
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// structureInfoListView
			// 
			this.structureInfoListView.Columns.AddRange(new ColumnHeader[] {
			this.columnHeader3});
			this.tableLayoutPanel1.SetColumnSpan(this.structureInfoListView, 2);
			resources.ApplyResources(this.structureInfoListView, "structureInfoListView");
			this.structureInfoListView.HideSelection = false;
			this.structureInfoListView.Name = "structureInfoListView";
			this.tableLayoutPanel1.SetRowSpan(this.structureInfoListView, 3);
			this.structureInfoListView.UseCompatibleStateImageBehavior = false;
			this.structureInfoListView.View = View.Details;
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// addStructureInfoBtn
			// 
			resources.ApplyResources(this.addStructureInfoBtn, "addStructureInfoBtn");
			this.addStructureInfoBtn.Name = "addStructureInfoBtn";
			this.addStructureInfoBtn.UseVisualStyleBackColor = true;
			this.addStructureInfoBtn.Click += new EventHandler(this.addStructureInfoBtn_Click);
			// 
			// removeStructureInfoBtn
			// 
			resources.ApplyResources(this.removeStructureInfoBtn, "removeStructureInfoBtn");
			this.removeStructureInfoBtn.Name = "removeStructureInfoBtn";
			this.removeStructureInfoBtn.UseVisualStyleBackColor = true;
			this.removeStructureInfoBtn.Click += new EventHandler(this.removeStructureInfoBtn_Click);
			// 
			// configureRegexRulesButton
			// 
			resources.ApplyResources(this.configureRegexRulesButton, "configureRegexRulesButton");
			this.configureRegexRulesButton.Name = "configureRegexRulesButton";
			this.configureRegexRulesButton.UseVisualStyleBackColor = true;
			this.configureRegexRulesButton.Click += new EventHandler(this.configureRegexRulesButton_Click);
			// 
			// processCdataRadioBtn
			// 
			resources.ApplyResources(this.processCdataRadioBtn, "processCdataRadioBtn");
			this.processCdataRadioBtn.Name = "processCdataRadioBtn";
			this.processCdataRadioBtn.TabStop = true;
			this.processCdataRadioBtn.UseVisualStyleBackColor = true;
			this.processCdataRadioBtn.CheckedChanged += new EventHandler(this.processCdataRadioBtn_CheckedChanged);
			// 
			// cdataProcessorComboBox
			// 
			this.cdataProcessorComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.cdataProcessorComboBox, "cdataProcessorComboBox");
			this.cdataProcessorComboBox.Name = "cdataProcessorComboBox";
			// 
			// EmbeddedContentSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxEmbeddedContent);
			this.Name = "EmbeddedContentSettingsControl";
			this.groupBoxEmbeddedContent.ResumeLayout(false);
			this.tableLayoutPanelProcessContextData.ResumeLayout(false);
			this.tableLayoutPanelProcessContextData.PerformLayout();
			this.tableLayoutPanelEmbeddedContent.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private GroupBox groupBoxEmbeddedContent;
		private TableLayoutPanel tableLayoutPanelProcessContextData;
		private TableLayoutPanel tableLayoutPanelEmbeddedContent;
		private Button removeParserRuleButton;
		private Button editParserRuleButton;
		/// <summary>
		/// Rows mirror EmbeddedProcessorRules one to one, each Tag holding its rule; MultiSelect is
		/// off.
		/// </summary>
		private ListView listViewEmbeddedContentProcessors;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button addParserRuleButton;
		private RadioButton docStructInfoRadioBtn;
		private CheckBox processEmbeddedContentCheckBox;
		private RadioButton processEmbeddedFromElementsRadioBtn;
		private TableLayoutPanel tableLayoutPanel1;
		private Label label1;
		/// <summary>
		/// Holds the structure info strings that SaveStructureInfoAndRegexRuleMatch copies into
		/// LegacyProcessorRules.
		/// </summary>
		private ListView structureInfoListView;
		private ColumnHeader columnHeader3;
		private Button addStructureInfoBtn;
		private Button removeStructureInfoBtn;
		private Button configureRegexRulesButton;
		private RadioButton processCdataRadioBtn;
		/// <summary>
		/// Processor id picker for CDATA content, filled by Initialize in UpdateControl.
		/// </summary>
		private EmbeddedProcessorIdComboBox cdataProcessorComboBox;
	}
}
