/*
 * Edits the embedded-content settings of the JSON filter: a checkbox turns embedded processing on,
 * and a list holds ordered rules that each pair a structure type with an embedded processor id.
 * Each button handler changes _embeddedSettings.EmbeddedProcessorRules directly, then
 * UpdateListView rebuilds the list from those rules and EnableButtons reselects a row and
 * recomputes which structure types may still be added. The types offered come from the parser
 * settings minus those already used, so ParserSettings must be set before Settings, whose setter
 * runs UpdateControl. UpdateSettings copies the list back into the settings and saves them to
 * SettingsBundle under FileTypeConfigurationId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Json.Parser;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Json.Constants;
using Garletor.FileTypeSupport.Filters.Json.Settings;

namespace Filters.UI.Json.EmbeddedContent
{
	public partial class JsonEmbeddedContentControl : UserControl, Garletor.FileTypeSupport.Framework.Core.Settings.IFileTypeSettingsAware<EmbeddedContentSettings>
	{
		/// <summary>
		/// The only structure type offered when the parser extracts all string values instead of
		/// following token rules.
		/// </summary>
		private const string ParagraphStructureInfoType = "garletor:paragraph";

		/// <summary>
		/// Row to select on the next EnableButtons call; -1, or a value past the end of the list,
		/// makes it select row 0.
		/// </summary>
		private int _lastSelectedIndex;

		/// <summary>
		/// Structure types the add dialog may offer: parser types that have no rule yet, recomputed
		/// by GetStructureInfosToPopulateComboBox.
		/// </summary>
		private List<string> _structureInfos;
		/// <summary>
		/// Distinct structure types the parser settings can produce, filled by
		/// PopulateStructureInfosFromSettings.
		/// </summary>
		private List<string> _structureInfosFromParser;

		public ISettingsBundle SettingsBundle { private get; set; }

		public string FileTypeConfigurationId { private get; set; }

		public IList<string> SubContentFileTypeConfigurationIds { private get; set; }

		public ParserSettings ParserSettings { private get; set; }

		private EmbeddedContentSettings _embeddedSettings;

		/// <summary>
		/// Assigning runs UpdateControl at once, which reads ParserSettings, so that property has
		/// to be set first.
		/// </summary>
		public EmbeddedContentSettings Settings
		{
			get
			{
				return _embeddedSettings;
			}
			set
			{
				_embeddedSettings = value;
				UpdateControl();
			}
		}

		public JsonEmbeddedContentControl()
		{
			InitializeComponent();
			_lastSelectedIndex = -1;
			_structureInfos = new List<string>();
			_structureInfosFromParser = new List<string>();
		}

		private void PopulateStructureInfosFromSettings()
		{
			var informations = new List<string>();
			// Token rules take precedence over extract-all: with rules, each token's structure
			// type is listed; with neither option set, the list stays empty and Add gets disabled.
			if (ParserSettings.SpecifyRulesForExtracting)
			{
				informations = ParserSettings.JsonTokens.Select(tokenSetting => tokenSetting.DocumentStructureInformation.StructureType).ToList();
			}
			else if (ParserSettings.ExtractAllStringValues)
			{
				informations = new List<string> { ParagraphStructureInfoType };
			}

			// Distinct drops repeats when several tokens share a structure type, so three tokens
			// of one type give a single entry.
			_structureInfosFromParser = informations.Distinct().ToList();
		}

		[SuppressMessage("ReSharper", "SimplifyLinqExpression", Justification = "Cognitive complexity")]
		private void GetStructureInfosToPopulateComboBox()
		{
			// First find out all the structure types mentioned in the embedded settings
			var structureInfosFromSettings = _embeddedSettings.EmbeddedProcessorRules.Select(processor => processor.StructureInfoType).ToList();
			// then remove all the structure types mentioned in the embedded rules from the list we got from the parser 
			// (structural info previously populated)
			_structureInfos = _structureInfosFromParser.Except(structureInfosFromSettings).ToList();
		}

		public void UpdateControl()
		{
			UpdateListView();
			// Parser types are refreshed before EnableButtons, which subtracts the already used
			// types from them.
			PopulateStructureInfosFromSettings();
			checkBoxProcessContextData.Checked = _embeddedSettings.ProcessEmbeddedContent;
			EnableButtons();
		}

		[SuppressMessage("ReSharper", "ExceptionNotDocumented", Justification = "Cognitive complexity")]
		public void UpdateSettings()
		{
			_embeddedSettings.ProcessEmbeddedContent = checkBoxProcessContextData.Checked;

			// The rules are rebuilt from the list items' tags, so their saved order is the order
			// shown in the list.
			_embeddedSettings.EmbeddedProcessorRules.Clear();
			foreach (ListViewItem item in listViewEmbeddedContentProcessors.Items)
			{
				var itemTag = (EmbeddedProcessorRule)item.Tag;
				_embeddedSettings.EmbeddedProcessorRules.Add(itemTag);
			}

			// Needs SettingsBundle and FileTypeConfigurationId to have been assigned on this
			// control beforehand.
			_embeddedSettings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
		}

		private void UpdateListView()
		{
			listViewEmbeddedContentProcessors.Items.Clear();
			foreach (var structureInfo in _embeddedSettings.EmbeddedProcessorRules)
			{
				// Each item shows the display name of the rule's structure type, keeps the rule
				// itself in Tag, and has the processor id as its second column.
				var lvi = new ListViewItem
				{
					Text = JsonFilterConstants.StandardContextTypeDisplayNames.Value[structureInfo.StructureInfoType],
					Tag = structureInfo
				};
				lvi.SubItems.Add(structureInfo.EmbeddedProcessorId);
				listViewEmbeddedContentProcessors.Items.Add(lvi);
			}
		}

		[SuppressMessage("ReSharper", "AvoidIndexedPropertyAccessWarning", Justification = "Cognitive complexity")]
		private void EnableButtons()
		{
			// Recomputing here keeps the addable types in step after every add, edit and remove.
			GetStructureInfosToPopulateComboBox();
			tableLayoutPanelEmbeddedContent.Enabled = _embeddedSettings.ProcessEmbeddedContent;
			addButton.Enabled = true;
			editButton.Enabled = false;
			removeButton.Enabled = false;
			moveUpButton.Enabled = false;
			moveDownButton.Enabled = false;
			// Add stays off once every parser structure type already has a rule.
			if (_structureInfos.Count == 0)
			{
				addButton.Enabled = false;
			}

			// With no rows, or with processing turned off, nothing is selected and Edit, Remove
			// and the move buttons stay disabled.
			if (listViewEmbeddedContentProcessors.Items.Count <= 0 || !checkBoxProcessContextData.Checked)
			{
				listViewEmbeddedContentProcessors.SelectedIndices.Clear();
				listViewEmbeddedContentProcessors.Select();
				return;
			}

			// Clamps the remembered row, so a stored 3 with only 2 rows left becomes 0.
			if (_lastSelectedIndex == -1 || _lastSelectedIndex >= listViewEmbeddedContentProcessors.Items.Count)
			{
				_lastSelectedIndex = 0;
			}

			listViewEmbeddedContentProcessors.Items[_lastSelectedIndex].Selected = true;
			listViewEmbeddedContentProcessors.Select();
			editButton.Enabled = true;
			removeButton.Enabled = true;
			moveUpButton.Enabled = true;
			moveDownButton.Enabled = true;
		}

		private void checkBoxProcessContextData_CheckedChanged(object sender, EventArgs e)
		{
			// Written straight into the settings, so EnableButtons enables or disables the panel
			// from the new value.
			_embeddedSettings.ProcessEmbeddedContent = checkBoxProcessContextData.Checked;
			EnableButtons();
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			var embeddedContentDataForm = new AddEditJsonEmbeddedContentDataForm(JsonPathAttributeDialogMode.Add)
			{
				SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds,
				StructureInfos = _structureInfos,
				EmbeddedProcessor = new EmbeddedProcessorRule()
			};
			embeddedContentDataForm.InitializeComboBoxes(null);

			// Cancel leaves the settings untouched.
			if (!embeddedContentDataForm.ShowDialog().Equals(DialogResult.OK)) return;

			var structureInfoType = embeddedContentDataForm.EmbeddedProcessor.StructureInfoType;
			// The chosen type is taken out of the offer list so it cannot be added twice;
			// EnableButtons below recomputes the list anyway.
			_structureInfos.Remove(structureInfoType);

			_embeddedSettings.EmbeddedProcessorRules.Add(new EmbeddedProcessorRule
			{
				EmbeddedProcessorId = embeddedContentDataForm.EmbeddedProcessor.EmbeddedProcessorId,
				StructureInfoType = embeddedContentDataForm.EmbeddedProcessor.StructureInfoType
			});

			// The new rule was appended at the end of the rules, so the last row gets selected.
			_lastSelectedIndex = _embeddedSettings.EmbeddedProcessorRules.Count - 1;

			UpdateListView();
			EnableButtons();
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
			{
				return;
			}

			var listProcessor = listViewEmbeddedContentProcessors.SelectedItems[0];
			var processorTag = listProcessor.Tag as EmbeddedProcessorRule;
			// The list and the rules share one order, so the row index is also the rule index.
			var indexOfEmbeddedProcessor = listViewEmbeddedContentProcessors.Items.IndexOf(listProcessor);
			var embeddedContentDataEdit = new AddEditJsonEmbeddedContentDataForm(JsonPathAttributeDialogMode.Edit)
			{
				EmbeddedProcessor = processorTag,
				SubContentFileTypeConfigurationIds = SubContentFileTypeConfigurationIds
			};
			if (processorTag != null)
			{
				embeddedContentDataEdit.InitializeComboBoxes(processorTag.StructureInfoType);
			}

			if (!embeddedContentDataEdit.ShowDialog().Equals(DialogResult.OK))
			{
				// On cancel the list is still rebuilt from the rules and the same row is
				// reselected.
				_lastSelectedIndex = indexOfEmbeddedProcessor;
				UpdateListView();
				EnableButtons();
				return;
			}

			// remove the old one and add the new one of this index
			_embeddedSettings.EmbeddedProcessorRules.RemoveAt(indexOfEmbeddedProcessor);

			// The edited rule goes back at the same index, so the order of the rules is kept.
			_embeddedSettings.EmbeddedProcessorRules.Insert(indexOfEmbeddedProcessor, new EmbeddedProcessorRule
			{
				EmbeddedProcessorId = embeddedContentDataEdit.EmbeddedProcessor.EmbeddedProcessorId,
				StructureInfoType = embeddedContentDataEdit.EmbeddedProcessor.StructureInfoType
			});

			_lastSelectedIndex = indexOfEmbeddedProcessor;

			UpdateListView();
			EnableButtons();
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
			{
				return;
			}

			// Row index equals rule index, so removing at it drops the matching rule.
			var indexOfEmbeddedProcessor = listViewEmbeddedContentProcessors.Items.IndexOf(listViewEmbeddedContentProcessors.SelectedItems[0]);
			_embeddedSettings.EmbeddedProcessorRules.RemoveAt(indexOfEmbeddedProcessor);
			_structureInfos.Add(listViewEmbeddedContentProcessors.SelectedItems[0].Text);

			// Selection moves to the row above: removing row 2 selects row 1, removing row 0 gives
			// -1, which EnableButtons turns into row 0, and an empty list keeps -1.
			_lastSelectedIndex = indexOfEmbeddedProcessor - 1;
			if (_embeddedSettings.EmbeddedProcessorRules.Count == 0)
			{
				_lastSelectedIndex = -1;
			}

			UpdateListView();
			EnableButtons();
		}

		private void moveUpButton_Click(object sender, EventArgs e)
		{
			if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
			{
				return;
			}
			var indexOfEmbeddedProcessor = 0;
			if (listViewEmbeddedContentProcessors.SelectedItems.Count > 0)
			{
				// EmbeddedContentProcessors
				indexOfEmbeddedProcessor = listViewEmbeddedContentProcessors.Items.IndexOf(listViewEmbeddedContentProcessors.SelectedItems[0]);
			}
			var rule = listViewEmbeddedContentProcessors.Items[indexOfEmbeddedProcessor].Tag as EmbeddedProcessorRule;

			// Moving up is an insert then a remove: with rules [A, B, C] and B at 1, inserting B
			// at 0 gives [B, A, B, C] and removing index 2 leaves [B, A, C]; the top row stays
			// where it is.
			if (indexOfEmbeddedProcessor > 0)
			{
				_embeddedSettings.EmbeddedProcessorRules.Insert(indexOfEmbeddedProcessor - 1, rule);
				_embeddedSettings.EmbeddedProcessorRules.RemoveAt(indexOfEmbeddedProcessor + 1);
				_lastSelectedIndex = indexOfEmbeddedProcessor - 1;
			}

			UpdateListView();
			EnableButtons();
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			if (listViewEmbeddedContentProcessors.SelectedItems.Count == 0)
			{
				return;
			}

			var indexOfEmbeddedProcessor = 0;
			if (listViewEmbeddedContentProcessors.SelectedItems.Count > 0)
			{
				// EmbeddedContentProcessors
				indexOfEmbeddedProcessor = listViewEmbeddedContentProcessors.Items.IndexOf(listViewEmbeddedContentProcessors.SelectedItems[0]);
			}
			var rule = listViewEmbeddedContentProcessors.Items[indexOfEmbeddedProcessor].Tag as EmbeddedProcessorRule;
			// Moving down mirrors this: with [A, B, C] and A at 0, inserting A at 2 gives [A, B,
			// A, C] and removing index 0 leaves [B, A, C]; the last row stays where it is.
			if (indexOfEmbeddedProcessor < _embeddedSettings.EmbeddedProcessorRules.Count - 1)
			{
				_embeddedSettings.EmbeddedProcessorRules.Insert(indexOfEmbeddedProcessor + 2, rule);
				_embeddedSettings.EmbeddedProcessorRules.RemoveAt(indexOfEmbeddedProcessor);
				_lastSelectedIndex = indexOfEmbeddedProcessor + 1;
			}

			UpdateListView();
			EnableButtons();
		}
	}
}
