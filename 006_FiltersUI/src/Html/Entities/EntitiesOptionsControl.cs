/*
 * Provides a WinForms options page for HTML entity conversion: a master switch, a list of entity
 * sets that can each be switched on, and the name-to-character mappings of the selected set. One
 * EntitySettings instance in _settings is shared by every handler. PopulateEntitySetListView and
 * PopulateEntityMappingListView rebuild the two lists from it, and the add, edit and remove
 * handlers change the mapping list and then copy it back through UpdateEntitySets. An
 * ImportControl can push imported sets and mappings in through delegates wired in the constructor.
 * Save copies the checkbox into the settings and writes them to the bundle under
 * FileTypeDefintionId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Filters.UI.Html.Template;

namespace Filters.UI.Html.Entities
{
    public class EntitiesOptionsControl : UserControl, IFileTypeDefinitionConfiguringControl, IFileTypeSettingsAware<EntitySettings>
    {
        /// <summary>
        /// Key looked up in the dictionary given to MapEntitySets to switch conversion on.
        /// </summary>
        private const string Convert = "CONVERT";
        /// <summary>
        /// Key looked up in MapEntitySets to switch conversion off when CONVERT is absent.
        /// </summary>
        private const string DontConvert = "DONTCONVERT";
        /// <summary>
        /// Id of the entity set that receives imported mappings in MapEntityMappings and is shown
        /// under its own localized name.
        /// </summary>
        private const string UserDefined = "USERDEFINED";

        /// <summary>
        /// Shared by every handler; the parameterless constructor leaves it null, so Settings must
        /// be assigned before UpdateUI, the Map methods or any list handler runs.
        /// </summary>
        EntitySettings _settings;
        /// <summary>
        /// Created only by SetSettingsConfiguration; buttonAdvancedSettings_Click and UpdateUI both
        /// depend on it.
        /// </summary>
        AdvancedDefaultHtmlEntitySettingsForm _advancedDefaultHtmlEntitySettingsForm;
        /// <summary>
        /// Null when the parameterless constructor is used, and Save then returns false.
        /// </summary>
        private readonly ISettingsBundle _settingsBundle;

        public EntitiesOptionsControl()
        {
            InitializeComponent();
            // The checkbox starts unchecked here, so every editing button and both lists start
            // disabled.
            EnableButtons();
        }

        public EntitiesOptionsControl(ISettingsBundle settingsBundle, ImportControl importControl)
            : this()
        {
            _settingsBundle = settingsBundle;
            // Hands the import control callbacks into this instance, so an import writes straight
            // into _settings and refreshes the lists.
            importControl.MapEntitySets = MapEntitySets;
            importControl.MapEntityMappings = MapEntityMappings;
            importControl.ClearEntitiesSettings = ClearSettings;
            _settings = new HtmlEntitySettings();
            UpdateUI();
        }

        /// <summary>
        /// Always returns true. The new settings are then put through ResetToDefaults, which calls
        /// the settings' own ResetToDefaults because _settings is not null at that point.
        /// </summary>
        public bool ClearSettings()
        {
            _settings = new HtmlEntitySettings();
            ResetToDefaults();
            UpdateUI();
            return true;
        }

        public void ResetToDefaults()
        {
            if (_settings == null)
            {
                _settings = new HtmlEntitySettings();
            }
            else
            {
                _settings.ResetToDefaults();
            }
        }

        /// <summary>
        /// Turns the USERDEFINED set on and adds each imported pair as an active mapping. Only the
        /// first character of each value is used, so a value "ab" maps to 'a'. An empty value
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void MapEntityMappings(Dictionary<string, string> entityMappings)
        {
            var entitySet = _settings.EntitySets[UserDefined];
            entitySet.Active = true;
            foreach (var mapping in entityMappings)
            {
                var entityMap = new EntityMapping(mapping.Key, mapping.Value[0], true);
                entitySet.AddEntityMapping(entityMap);
            }
            UpdateUI();
        }

        /// <summary>
        /// Sets ConvertEntities from which key is present, not from the bool stored under it. With
        /// CONVERT present it is true. With only DONTCONVERT it is false. With neither it stays
        /// true. Each key, CONVERT and DONTCONVERT included, is then looked up as a set id, and the
        /// set's Active flag takes that key's value. Keys for which the lookup gives null are
        /// skipped.
        /// </summary>
        public void MapEntitySets(Dictionary<string, bool> entitySets)
        {
            bool convertEntities = true;
            if (entitySets.ContainsKey(Convert))
            {
                convertEntities = entitySets.ContainsKey(Convert);
            }
            else if (entitySets.ContainsKey(DontConvert))
            {
                convertEntities = !entitySets.ContainsKey(DontConvert);
            }

            _settings.ConvertEntities = convertEntities;
            foreach (var entitySet in entitySets)
            {
                var setting = _settings.EntitySets[entitySet.Key];
                if (setting != null)
                {
                    setting.Active = entitySet.Value;
                }
            }
            UpdateUI();
        }

        /// <summary>
        /// Rebuilds both lists from _settings. The mapping list stays empty here unless exactly one
        /// set is still selected after the set list is cleared and refilled.
        /// </summary>
        public void UpdateUI()
        {
            checkBoxConvertEntities.Checked = _settings.ConvertEntities;
            PopulateEntitySetListView();
            PopulateEntityMappingListView();
            EnableButtons();
            if (_advancedDefaultHtmlEntitySettingsForm != null)
            {
                _advancedDefaultHtmlEntitySettingsForm.UpdateUi();
            }
        }

        /// <summary>
        /// Only the convert flag is copied here, because set and mapping changes are written into
        /// _settings as soon as they happen in the handlers.
        /// </summary>
        public void UpdateSettings()
        {
            _settings.ConvertEntities = checkBoxConvertEntities.Checked;
        }

        /// <summary>
        /// Selects the first set so the mapping list is filled at once through
        /// listViewEntitySets_SelectedIndexChanged. The set list must already hold at least one
        /// item, or the Items[0] access throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetSettingsConfiguration(ISettingsBundle settings, string fileTypeConfigurationId)
        {
            _advancedDefaultHtmlEntitySettingsForm = new AdvancedDefaultHtmlEntitySettingsForm(settings, fileTypeConfigurationId);

            listViewEntitySets.Select();
            listViewEntitySets.Items[0].Selected = true;
        }

        protected void PopulateEntitySetListView()
        {
            // Custom sets go to the top in their original order. For sets in the order D1, C1, D2,
            // C2, where D is default and C is custom, the list shows C1, C2, D1, D2.
            var customEntitySetInsertPosition = 0;

            listViewEntitySets.Items.Clear();
            foreach (var entitySet in _settings.EntitySets.Values)
            {
                // When making available entity maps for batch configuration settings we don't
                // want any of the entity map overrides applied to this entity map definition.
                entitySet.ApplyOverrides = false;
                if (entitySet.IsDefault)
                {
                    listViewEntitySets.Items.Add(new EntitySetListViewItem(entitySet.Name, GetUiDisplayName(entitySet.Name), StringResources.EntitySetTypeDefault, entitySet.Active));
                }
                else
                {
                    // Custom entity maps are inserted at the beginning of the list so they appear on top
                    listViewEntitySets.Items.Insert(customEntitySetInsertPosition++, new EntitySetListViewItem(entitySet.Name, GetUiDisplayName(entitySet.Name), StringResources.EntitySetTypeCustom, entitySet.Active));
                }
            }
        }

        /// <summary>
        /// Shows the mappings of the one selected set. With none selected, or more than one, the
        /// list is left empty.
        /// </summary>
        protected void PopulateEntityMappingListView()
        {
            listViewEntityMappings.Items.Clear();

            var selectedIndices = listViewEntitySets.SelectedIndices;
            if (selectedIndices.Count == 0 || selectedIndices.Count > 1)
                return;

            var index = selectedIndices[0];
            var item = listViewEntitySets.Items[index] as EntitySetListViewItem;
            var entitySet = _settings.EntitySets[item.EntitySetId];

            // The check handler is detached while items are added, so adding a checked item cannot
            // run the duplicate-character check or write check states back into the set.
            this.listViewEntityMappings.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.listViewEntityMappings_ItemChecked);
            foreach (var entity in entitySet.EntityMappingsByName)
            {
                listViewEntityMappings.Items.Add(new EntityMappingListViewItem(entity.Key, entity.Value.Char, entity.Value.Active));
            }
            this.listViewEntityMappings.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewEntityMappings_ItemChecked);
        }

        /// <summary>
        /// Add and reset are enabled for every single selection. When the convert checkbox is off,
        /// EnableButtons then disables them all again, so the buttons still follow the master
        /// switch.
        /// </summary>
        private void listViewEntitySets_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateEntityMappingListView();

            buttonAddEntityMapping.Enabled = true;
            buttonEditEntityMapping.Enabled = false;
            buttonRemoveEntityMapping.Enabled = false;

            buttonReset.Enabled = true;

            var selectedIndices = listViewEntitySets.SelectedIndices;
            if (selectedIndices.Count == 0 || selectedIndices.Count > 1)
                return;

            var index = selectedIndices[0];
            var item = listViewEntitySets.Items[index] as EntitySetListViewItem;
            if (!_settings.EntitySets[item.EntitySetId].IsDefault)
            {
                buttonAddEntityMapping.Enabled = true;
            }

            if (!checkBoxConvertEntities.Checked)
            {
                EnableButtons();
            }
        }

        private void buttonAddEntityMapping_Click(object sender, EventArgs e)
        {
            var dlg = new AddEditEntityMappingForm();
            dlg.Text = StringResources.AddEntityMappingFormTitle;
            // For an add, a name counts as taken when any set in the list already has a mapping
            // with that name, ignoring case.
            dlg.EntityNameAlreadyExists = (entityName) =>
            {
                if (DuplicateEntityNameIndex(entityName, false) != -1)
                    return true;
                return false;
            };
            var result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
                return;

            // A new mapping goes directly below the selected mapping, or at the end when none is
            // selected. Then the whole list is written back into the selected set.
            if (result.Equals(System.Windows.Forms.DialogResult.OK))
            {
                var selectedEntitySetIndices = listViewEntityMappings.SelectedIndices;
                if (selectedEntitySetIndices.Count == 0)
                {
                    listViewEntityMappings.Items.Add(new EntityMappingListViewItem(dlg.EntityName, (char)dlg.UnicodeValue, true));
                }
                else
                {
                    var index = selectedEntitySetIndices[0];
                    listViewEntityMappings.Items.Insert(index + 1, new EntityMappingListViewItem(dlg.EntityName, (char)dlg.UnicodeValue, true));
                }
                UpdateEntitySets();

                var selectedEntMapIndices = listViewEntitySets.SelectedIndices;
                if (selectedEntMapIndices.Count == 0 || selectedEntMapIndices.Count > 1)
                    return;

                var selectedEntSetIndex = selectedEntMapIndices[0];
                var selectedEntSet = listViewEntitySets.Items[selectedEntSetIndex] as EntitySetListViewItem;
                // Any edit to a set's mappings marks that set as custom, both in the settings and
                // in the Type column of the list.
                if (selectedEntSet != null)
                {
                    _settings.EntitySets[selectedEntSet.EntitySetId].IsDefault = false;
                    _settings.EntitySets[selectedEntSet.EntitySetId].ApplyOverrides = false;
                    selectedEntSet.EntitySetType = StringResources.EntitySetTypeCustom;
                }
                EnableButtons();
            }
        }

        /// <summary>
        /// Searches the sets in list order for a mapping named entityName, ignoring case. It
        /// returns -1 when no set has one. In edit mode it returns the row index of that name in
        /// the mapping list when the row is shown there. In every other found case it returns -2.
        /// The search stops at the first set that has the name.
        /// </summary>
        private int DuplicateEntityNameIndex(string entityName, bool isEdit)
        {
            foreach (EntitySetListViewItem item in listViewEntitySets.Items)
            {
                var mappings = _settings.EntitySets[item.EntitySetId].Mappings;
                if (mappings != null)
                {
                    var mapping = mappings.Find(m => m.Name.Equals(entityName, StringComparison.OrdinalIgnoreCase));
                    if (mapping != null)
                    {
                        if (isEdit)
                        {
                            foreach (EntityMappingListViewItem entItem in listViewEntityMappings.Items)
                            {
                                if (entItem.EntityName.Equals(mapping.Name, StringComparison.OrdinalIgnoreCase))
                                {
                                    return entItem.Index;
                                }
                            }
                        }
                        return -2;
                    }
                }
            }
            return -1;
        }

        private void buttonEditEntityMapping_Click(object sender, EventArgs e)
        {
            var selectedIndices = listViewEntityMappings.SelectedIndices;
            if (selectedIndices.Count == 0 || selectedIndices.Count > 1)
                return;

            var selectedIndex = selectedIndices[0];
            var item = listViewEntityMappings.Items[selectedIndex] as EntityMappingListViewItem;
            // Name and character can be edited. The row's checked state is kept and is written
            // back with the rest of the list.
            var dlg = new AddEditEntityMappingForm(item.EntityName, item.UnicodeChar);
            dlg.Text = StringResources.EditEntityMappingFormTitle;
            // Keeping the current name is allowed, because the lookup then returns selectedIndex.
            // A name shown in another row, or found only in another set (-2), is rejected.
            dlg.EntityNameAlreadyExists = (entityName) =>
            {
                var dupeIndex = DuplicateEntityNameIndex(entityName, true);
                if (dupeIndex != -1 && dupeIndex != selectedIndex)
                    return true;
                return false;
            };
            if (dlg.ShowDialog() == DialogResult.Cancel)
                return;

            item.EntityName = dlg.EntityName;
            item.UnicodeChar = (char)dlg.UnicodeValue;
            UpdateEntitySets();

            var selectedEntitySetIndices = listViewEntitySets.SelectedIndices;
            if (selectedEntitySetIndices.Count == 0 || selectedEntitySetIndices.Count > 1)
                return;

            var selectedEntSetIndex = selectedEntitySetIndices[0];
            var selectedEntitySet = listViewEntitySets.Items[selectedEntSetIndex] as EntitySetListViewItem;
            _settings.EntitySets[selectedEntitySet.EntitySetId].IsDefault = false;
            _settings.EntitySets[selectedEntitySet.EntitySetId].ApplyOverrides = false;
            selectedEntitySet.EntitySetType = StringResources.EntitySetTypeCustom;
            EnableButtons();
        }

        /// <summary>
        /// Removes the selected row and rewrites the selected set from the rows that remain, then
        /// marks that set as custom the same way as an add or edit.
        /// </summary>
        private void buttonRemoveEntityMapping_Click(object sender, EventArgs e)
        {
            var selectedIndices = listViewEntityMappings.SelectedIndices;
            if (selectedIndices.Count == 0 || selectedIndices.Count > 1)
                return;

            var selectedIndex = selectedIndices[0];
            listViewEntityMappings.Items.RemoveAt(selectedIndex);
            UpdateEntitySets();

            var selectedEntitySetIndices = listViewEntitySets.SelectedIndices;
            if (selectedEntitySetIndices.Count == 0 || selectedEntitySetIndices.Count > 1)
                return;

            var selectedEntSetIndex = selectedEntitySetIndices[0];
            var selectedEntitySet = listViewEntitySets.Items[selectedEntSetIndex] as EntitySetListViewItem;
            _settings.EntitySets[selectedEntitySet.EntitySetId].IsDefault = false;
            _settings.EntitySets[selectedEntitySet.EntitySetId].ApplyOverrides = false;
            selectedEntitySet.EntitySetType = StringResources.EntitySetTypeCustom;
            EnableButtons();
        }

        /// <summary>
        /// Edit and remove need exactly one selected mapping, so they are disabled when none or
        /// several are selected.
        /// </summary>
        private void listViewEntityMappings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedIndices = listViewEntityMappings.SelectedIndices;
            if (selectedIndices.Count == 0 || selectedIndices.Count > 1)
            {
                buttonEditEntityMapping.Enabled = false;
                buttonRemoveEntityMapping.Enabled = false;
            }
            else
            {
                buttonEditEntityMapping.Enabled = true;
                buttonRemoveEntityMapping.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the selected set and rebuilds it from the mapping list in row order, using each
        /// row's name, character and checked state. It does nothing unless exactly one set is
        /// selected.
        /// </summary>
        private void UpdateEntitySets()
        {
            var selectedEntitySetIndices = listViewEntitySets.SelectedIndices;
            if (selectedEntitySetIndices.Count == 0 || selectedEntitySetIndices.Count > 1)
                return;

            var selectedEntSetIndex = selectedEntitySetIndices[0];
            var selectedEntitySet = listViewEntitySets.Items[selectedEntSetIndex] as EntitySetListViewItem;
            if (_settings.EntitySets[selectedEntitySet.EntitySetId] == null)
                return;

            var set = _settings.EntitySets[selectedEntitySet.EntitySetId];
            set.ClearEntityMappings();
            foreach (EntityMappingListViewItem item in listViewEntityMappings.Items)
            {
                var mapping = new EntityMapping(item.EntityName, item.UnicodeChar, item.Checked);
                set.AddEntityMapping(mapping);
            }
        }

        /// <summary>
        /// Copies every row's check state into its set's Active flag, not only the row that
        /// changed. Changes are written only while the list has keyboard focus, so check events
        /// raised while it lacks focus leave the settings unchanged.
        /// </summary>
        private void listViewEntitySets_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            foreach (EntitySetListViewItem item in listViewEntitySets.Items)
            {
                if (item != null)
                {
                    var set = _settings.EntitySets[item.EntitySetId];
                    if (set != null && set.Active != item.Checked && listViewEntitySets.ContainsFocus)
                    {
                        set.Active = item.Checked;
                    }
                }
            }
        }

        private void listViewEntityMappings_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Determine which entity set we are in. We only want to update the
            // checkbox states for entities in the current set.
            var selectedEntitySetIndices = listViewEntitySets.SelectedIndices;
            // Without exactly one selected set the handler returns before detaching itself, so it
            // stays attached.
            if (selectedEntitySetIndices.Count == 0 || selectedEntitySetIndices.Count > 1)
                return;

            var selectedEntSetIndex = selectedEntitySetIndices[0];
            var selectedEntMap = e.Item as EntityMappingListViewItem;
            var selectedEntitySet = listViewEntitySets.Items[selectedEntSetIndex] as EntitySetListViewItem;
            var set = _settings.EntitySets[selectedEntitySet.EntitySetId];
            if (set == null)
                return;

            // Prevent recursive stack overflow when updating the second listview item back to false
            listViewEntityMappings.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(listViewEntityMappings_ItemChecked);

            // Only one entity mapping per unicode value is allowed at any time.
            // Check if users are trying to activate an entity mapping that contains
            // the same unicode value as other entity mapping that has already been activated.
            if (selectedEntMap.Checked)
            {
                // Scans the active mappings of every set in the list, the current one included,
                // for a mapping with the same character code. The first match shows a warning
                // naming that mapping and its set, and the new check is undone.
                foreach (EntitySetListViewItem entSetItem in listViewEntitySets.Items)
                {
                    var settingEntityMappings = _settings.EntitySets[entSetItem.EntitySetId].ActiveMappings;
                    var entityMapSetName = entSetItem.Text;
                    if (settingEntityMappings != null)
                    {

                        var mapping = settingEntityMappings.FirstOrDefault(m => m.CharAsInt == selectedEntMap.UnicodeChar);
                        if (mapping != null)
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format(StringResources.EntityMappingAlreadyEnabledInEntityConversion, mapping.Name, entityMapSetName),
                                                                                StringResources.EntityMappingAlreadyEnabledTitle, MessageBoxButtons.OK,
                                                                                MessageBoxIcon.Exclamation);
                            selectedEntMap.Checked = false;
                            break;
                        }
                    }
                }
            }

            // Update all entity mapping settings
            foreach (EntityMappingListViewItem item in listViewEntityMappings.Items)
            {
                var mapping = set[item.EntityName];
                if (mapping != null && mapping.Active != item.Checked && listViewEntityMappings.ContainsFocus)
                {
                    mapping.Active = item.Checked;
                }
            }

            // Re-enable our ItemChecked handler.
            this.listViewEntityMappings.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewEntityMappings_ItemChecked);
        }

        /// <summary>
        /// After the user confirms, replaces the selected set's mappings with those of the set that
        /// has the same id in freshly built default settings. Rows are not checked one by one.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            var selectedEntitySetIndices = listViewEntitySets.SelectedIndices;
            if (selectedEntitySetIndices.Count == 0 || selectedEntitySetIndices.Count > 1)
                return;

            var selectedEntSetIndex = selectedEntitySetIndices[0];
            var result = System.Windows.Forms.MessageBox.Show(StringResources.ResetEntitySet, StringResources.ResetEntitySetTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.No)
                return;

            var selectedEntitySet = listViewEntitySets.Items[selectedEntSetIndex] as EntitySetListViewItem;

            var entitySettings = new HtmlEntitySettings();
            entitySettings.PopulateDefaultEntitySets();
            var defaultSet = entitySettings.EntitySets[selectedEntitySet.EntitySetId];

            var set = _settings.EntitySets[selectedEntitySet.EntitySetId];
            set.ClearEntityMappings();
            foreach (var mapping in defaultSet.EntityMappingsByName)
            {
                set.AddEntityMapping(mapping.Value);
            }

            // The row at list position 0 keeps its IsDefault flag and its Type label. Because
            // custom sets are placed from position 0 upward, that row is the first custom set
            // whenever one exists.
            if (selectedEntSetIndex != 0)
            {
                set.IsDefault = true;
                selectedEntitySet.EntitySetType = StringResources.EntitySetTypeDefault;
            }

            // Only the mapping list is rebuilt here; the set list keeps its rows and their check
            // states.
            PopulateEntityMappingListView();
            EnableButtons();
        }

        private void checkBoxConvertEntities_CheckedChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }

        /// <summary>
        /// Needs SetSettingsConfiguration to have created the form first. Any result other than
        /// Cancel saves the form's changes.
        /// </summary>
        private void buttonAdvancedSettings_Click(object sender, EventArgs e)
        {
            var dialogResult = _advancedDefaultHtmlEntitySettingsForm.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                return;

            _advancedDefaultHtmlEntitySettingsForm.Save();
        }

        /// <summary>
        /// Maps a set id to its localized display name. An id not listed here is shown as the
        /// UnknownEntitySet text, a colon and the raw id.
        /// </summary>
        public string GetUiDisplayName(string name)
        {
            switch (name)
            {
                case UserDefined:
                    return StringResources.UserDefinedEntitySetName;
                case "ISOAMSA":
                    return StringResources.ISOAMSA;
                case "ISOAMSB":
                    return StringResources.ISOAMSB;
                case "ISOAMSC":
                    return StringResources.ISOAMSC;
                case "ISOAMSO":
                    return StringResources.ISOAMSO;
                case "ISOAMSR":
                    return StringResources.ISOAMSR;
                case "ISOBOX":
                    return StringResources.ISOBOX;
                case "ISOCYR1":
                    return StringResources.ISOCYR1;
                case "ISOCYR2":
                    return StringResources.ISOCYR2;
                case "ISODIA":
                    return StringResources.ISODIA;
                case "ISOGRK1":
                    return StringResources.ISOGRK1;
                case "ISOGRK2":
                    return StringResources.ISOGRK2;
                case "ISOGRK3":
                    return StringResources.ISOGRK3;
                case "ISOGRK4":
                    return StringResources.ISOGRK4;
                case "ISOLAT1":
                    return StringResources.ISOLAT1;
                case "ISOLAT2":
                    return StringResources.ISOLAT2;
                case "ISONUM":
                    return StringResources.ISONUM;
                case "ISOPUB":
                    return StringResources.ISOPUB;
                case "ISOTECH":
                    return StringResources.ISOTECH;
                case "HTMLSPECIAL":
                    return StringResources.HTMLSPECIAL;
                case "HTMLSYMBOL":
                    return StringResources.HTMLSYMBOL;
                case "ISOAMSN":
                    return StringResources.ISOAMSN;
                default:
                    return string.Format("{0}: {1}", StringResources.UnknownEntitySet, name);
            }
        }

        /// <summary>
        /// Every editing control follows the convert checkbox. Edit and remove also need at least
        /// one mapping selected. Turning the checkbox off also disables both lists, so no selection
        /// or check can change until it is turned on again.
        /// </summary>
        private void EnableButtons()
        {
            var enabled = checkBoxConvertEntities.Checked;
            buttonEditEntityMapping.Enabled = enabled && listViewEntityMappings.SelectedIndices.Count > 0;
            buttonRemoveEntityMapping.Enabled = enabled && listViewEntityMappings.SelectedIndices.Count > 0;
            buttonAddEntityMapping.Enabled = enabled;
            buttonReset.Enabled = enabled;
            listViewEntitySets.Enabled = enabled;
            listViewEntityMappings.Enabled = enabled;
        }

        public EntitySettings Settings
        {
            get { return _settings; }
            // Assigning new settings rebuilds the whole page at once, including the advanced form
            // if it exists.
            set
            {
                _settings = value;
                UpdateUI();
            }
        }

        public FileTypeDefinitionId FileTypeDefintionId { get; set; }

        /// <summary>
        /// Returns false without writing anything when no settings bundle was supplied.
        /// FileTypeDefintionId must be set before this call, because its Id is read here.
        /// </summary>
        public bool Save()
        {
            if (_settingsBundle == null)
            {
                return false;
            }

            UpdateSettings();
            _settings.SaveToSettingsBundle(_settingsBundle, FileTypeDefintionId.Id);
            return true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntitiesOptionsControl));
            this.listViewEntitySets = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.groupBoxEntitySets = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAdvancedSettings = new System.Windows.Forms.Button();
            this.checkBoxConvertEntities = new System.Windows.Forms.CheckBox();
            this.groupBoxEntityMappings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.listViewEntityMappings = new System.Windows.Forms.ListView();
            this.columnHeaderEntityMappingName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEntityMappingCharacter = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderEntityMappingUnicodeValue = new System.Windows.Forms.ColumnHeader();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonAddEntityMapping = new System.Windows.Forms.Button();
            this.buttonRemoveEntityMapping = new System.Windows.Forms.Button();
            this.buttonEditEntityMapping = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxEntitySets.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxEntityMappings.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewEntitySets
            // 
            resources.ApplyResources(this.listViewEntitySets, "listViewEntitySets");
            this.listViewEntitySets.CheckBoxes = true;
            this.listViewEntitySets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderType});
            this.listViewEntitySets.HideSelection = false;
            this.listViewEntitySets.Name = "listViewEntitySets";
            this.listViewEntitySets.UseCompatibleStateImageBehavior = false;
            this.listViewEntitySets.View = System.Windows.Forms.View.Details;
            this.listViewEntitySets.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewEntitySets_ItemChecked);
            this.listViewEntitySets.SelectedIndexChanged += new System.EventHandler(this.listViewEntitySets_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderType
            // 
            resources.ApplyResources(this.columnHeaderType, "columnHeaderType");
            // 
            // groupBoxEntitySets
            // 
            resources.ApplyResources(this.groupBoxEntitySets, "groupBoxEntitySets");
            this.groupBoxEntitySets.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxEntitySets.Name = "groupBoxEntitySets";
            this.groupBoxEntitySets.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.listViewEntitySets, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonAdvancedSettings, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // buttonAdvancedSettings
            // 
            resources.ApplyResources(this.buttonAdvancedSettings, "buttonAdvancedSettings");
            this.buttonAdvancedSettings.Name = "buttonAdvancedSettings";
            this.buttonAdvancedSettings.UseVisualStyleBackColor = true;
            this.buttonAdvancedSettings.Click += new System.EventHandler(this.buttonAdvancedSettings_Click);
            // 
            // checkBoxConvertEntities
            // 
            resources.ApplyResources(this.checkBoxConvertEntities, "checkBoxConvertEntities");
            this.checkBoxConvertEntities.Name = "checkBoxConvertEntities";
            this.checkBoxConvertEntities.UseVisualStyleBackColor = true;
            this.checkBoxConvertEntities.CheckedChanged += new System.EventHandler(this.checkBoxConvertEntities_CheckedChanged);
            // 
            // groupBoxEntityMappings
            // 
            resources.ApplyResources(this.groupBoxEntityMappings, "groupBoxEntityMappings");
            this.groupBoxEntityMappings.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxEntityMappings.Name = "groupBoxEntityMappings";
            this.groupBoxEntityMappings.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.listViewEntityMappings, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonReset, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.buttonAddEntityMapping, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonRemoveEntityMapping, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.buttonEditEntityMapping, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // listViewEntityMappings
            // 
            resources.ApplyResources(this.listViewEntityMappings, "listViewEntityMappings");
            this.listViewEntityMappings.CheckBoxes = true;
            this.listViewEntityMappings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderEntityMappingName,
            this.columnHeaderEntityMappingCharacter,
            this.columnHeaderEntityMappingUnicodeValue});
            this.listViewEntityMappings.HideSelection = false;
            this.listViewEntityMappings.Name = "listViewEntityMappings";
            this.tableLayoutPanel2.SetRowSpan(this.listViewEntityMappings, 5);
            this.listViewEntityMappings.UseCompatibleStateImageBehavior = false;
            this.listViewEntityMappings.View = System.Windows.Forms.View.Details;
            this.listViewEntityMappings.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewEntityMappings_ItemChecked);
            this.listViewEntityMappings.SelectedIndexChanged += new System.EventHandler(this.listViewEntityMappings_SelectedIndexChanged);
            // 
            // columnHeaderEntityMappingName
            // 
            resources.ApplyResources(this.columnHeaderEntityMappingName, "columnHeaderEntityMappingName");
            // 
            // columnHeaderEntityMappingCharacter
            // 
            resources.ApplyResources(this.columnHeaderEntityMappingCharacter, "columnHeaderEntityMappingCharacter");
            // 
            // columnHeaderEntityMappingUnicodeValue
            // 
            resources.ApplyResources(this.columnHeaderEntityMappingUnicodeValue, "columnHeaderEntityMappingUnicodeValue");
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonAddEntityMapping
            // 
            resources.ApplyResources(this.buttonAddEntityMapping, "buttonAddEntityMapping");
            this.buttonAddEntityMapping.Name = "buttonAddEntityMapping";
            this.buttonAddEntityMapping.UseVisualStyleBackColor = true;
            this.buttonAddEntityMapping.Click += new System.EventHandler(this.buttonAddEntityMapping_Click);
            // 
            // buttonRemoveEntityMapping
            // 
            resources.ApplyResources(this.buttonRemoveEntityMapping, "buttonRemoveEntityMapping");
            this.buttonRemoveEntityMapping.Name = "buttonRemoveEntityMapping";
            this.buttonRemoveEntityMapping.UseVisualStyleBackColor = true;
            this.buttonRemoveEntityMapping.Click += new System.EventHandler(this.buttonRemoveEntityMapping_Click);
            // 
            // buttonEditEntityMapping
            // 
            resources.ApplyResources(this.buttonEditEntityMapping, "buttonEditEntityMapping");
            this.buttonEditEntityMapping.Name = "buttonEditEntityMapping";
            this.buttonEditEntityMapping.UseVisualStyleBackColor = true;
            this.buttonEditEntityMapping.Click += new System.EventHandler(this.buttonEditEntityMapping_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBoxEntityMappings, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxConvertEntities, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxEntitySets, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // EntitiesOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EntitiesOptionsControl";
            this.groupBoxEntitySets.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxEntityMappings.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion 

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The handlers cast the rows of this list to EntitySetListViewItem and the rows of
        /// listViewEntityMappings to EntityMappingListViewItem, so only those item types may be
        /// added.
        /// </summary>
        private System.Windows.Forms.ListView listViewEntitySets;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.GroupBox groupBoxEntitySets;
        private System.Windows.Forms.GroupBox groupBoxEntityMappings;
        private System.Windows.Forms.ListView listViewEntityMappings;
        private System.Windows.Forms.Button buttonRemoveEntityMapping;
        private System.Windows.Forms.Button buttonEditEntityMapping;
        private System.Windows.Forms.Button buttonAddEntityMapping;
        private System.Windows.Forms.ColumnHeader columnHeaderEntityMappingName;
        private System.Windows.Forms.ColumnHeader columnHeaderEntityMappingCharacter;
        private System.Windows.Forms.ColumnHeader columnHeaderEntityMappingUnicodeValue;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.CheckBox checkBoxConvertEntities;
        private System.Windows.Forms.Button buttonAdvancedSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    }
}
