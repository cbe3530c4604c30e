/*
 * Edits the Xliff 2 status mappings in place. One pair of combo boxes maps an XLIFF translation
 * state to the ConfirmationLevel used on opening. Another pair maps a ConfirmationLevel to the
 * translation state written on saving. A checked list picks the levels kept in StatusLocking. The
 * constructor fills every list once, and assigning Settings selects the first entry of each key
 * combo and shows its mapped value. Picking a key entry only displays its mapping, while picking a
 * value entry or ticking a list item writes straight into the settings object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Filters.UI.Xliff2.Common;
using Localization.Xliff.OM.Core;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff2.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.Xliff2
{
    public class SegmentStatusMappingSettingsControl : UserControl, IFileTypeSettingsAware<SegmentStatusMappingSettings>
    {
        /// <summary>
        /// The settings object every handler reads and writes. It must be assigned before the user
        /// changes any selection, because the mapping code dereferences it.
        /// </summary>
        private SegmentStatusMappingSettings _settings;
        public SegmentStatusMappingSettingsControl()
        {
            InitializeComponent();
            LoadComponents();
        }

        public SegmentStatusMappingSettings Settings
        {
            get
            {
                // received settings' objects are mutable and we're working on the received ones.
                // so no need to implement getter in the controls
                return _settings;
            }
            set
            {
                _settings = value;
                LoadSettings();
            }
        }

        /// <summary>
        /// SelectedIndexChanged fires only when the index actually changes, so no event runs if a
        /// combo already sits at 0. The explicit Map calls make sure the value combos still reflect
        /// newly assigned settings.
        /// </summary>
        public void LoadSettings()
        {
            openingXliffState.SelectedIndex = 0;
            MapTheSelectedXliffState();

            savingStudioStatus.SelectedIndex = 0;
            MapTheSelectedStudioState();

            LoadStatusLockingSettings();
        }

        /// <summary>
        /// Set while LoadStatusLockingSettings ticks items in code. Each SetItemChecked raises
        /// ItemCheck, and without this flag the handler would add or remove levels in StatusLocking
        /// while that collection is being read.
        /// </summary>
        private bool _shouldIgnoreItemCheck;

        /// <summary>
        /// Clears every tick, then ticks each item whose level appears in StatusLocking. Levels
        /// with no matching item are ignored.
        /// </summary>
        private void LoadStatusLockingSettings()
        {
            _shouldIgnoreItemCheck = true;
            for (var i = 0; i < clbStudioStatuses.Items.Count; i++)
            {
                clbStudioStatuses.SetItemChecked(i, false);
            }
            foreach (var confirmationLevel in _settings.StatusLocking)
            {
                for (var i = 0; i < clbStudioStatuses.Items.Count; i++)
                {
                    var item = clbStudioStatuses.Items[i] as GarletorConfirmationLevel;
                    if (item != null && item.ConfirmationLevel == confirmationLevel)
                    {
                        clbStudioStatuses.SetItemChecked(i, true);
                    }
                }
            }
            _shouldIgnoreItemCheck = false;
        }

        private void LoadComponents()
        {
            PopulateComboBoxWithTranslationStates(openingXliffState);
            PopulateComboBoxWithConfirmationLevel(openingStudioState);

            PopulateComboBoxWithTranslationStates(savingXliffStatus);
            PopulateComboBoxWithConfirmationLevel(savingStudioStatus);

            PopulateCheckListBoxWithConfirmationLevel();
        }

        private void PopulateCheckListBoxWithConfirmationLevel()
        {
            foreach (ConfirmationLevel cl in Enum.GetValues(typeof(ConfirmationLevel)))
            {
                clbStudioStatuses.Items.Add(new GarletorConfirmationLevel(cl));
            }
        }
        
        /// <summary>
        /// Lists every TranslationState in enum order except the member whose name is
        /// NotApplicable.
        /// </summary>
        private void PopulateComboBoxWithTranslationStates(ComboBox comboBox)
        {
            foreach (TranslationState state in Enum.GetValues(typeof(TranslationState)))
            {
                if (state.ToString().Equals("NotApplicable")) continue;
                comboBox.Items.Add(state);
            }
        }

        private void PopulateComboBoxWithConfirmationLevel(ComboBox comboBox)
        {
            foreach (ConfirmationLevel cl in Enum.GetValues(typeof(ConfirmationLevel)))
            {
                comboBox.Items.Add(new GarletorConfirmationLevel(cl));
            }
        }
        
        private void openingXliffState_SelectedIndexChanged(object sender, EventArgs e)
        {
            MapTheSelectedXliffState();
        }

        /// <summary>
        /// The mapped level is cast to int and used as an item position. This relies on level value
        /// n being item n of the studio combo, which is filled from Enum.GetValues in ascending
        /// value order. For example, a mapped level with value 2 selects the third item.
        /// </summary>
        private void MapTheSelectedXliffState()
        {
            if (openingXliffState.SelectedIndex == -1) return;
            var selectedState = (TranslationState)openingXliffState.SelectedItem;
            var studioStatusIndex = (int)_settings.OpeningStatusMapping[selectedState];
            openingStudioState.SelectedIndex = studioStatusIndex;
        }

        private void savingStudioStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            MapTheSelectedStudioState();
        }

        /// <summary>
        /// The same lookup in the other direction: the selected level is the key, and the resulting
        /// TranslationState, cast to int, becomes the position in savingXliffStatus.
        /// </summary>
        private void MapTheSelectedStudioState()
        {
            if (savingStudioStatus.SelectedIndex == -1) return;
            var studioStatusIndex = (int)_settings.SavingStatusMapping[GetSelectedStudioStatus(savingStudioStatus)];
            savingXliffStatus.SelectedIndex = studioStatusIndex;
        }

        /// <summary>
        /// Writes the chosen level into OpeningStatusMapping for the XLIFF state currently
        /// selected. When MapTheSelectedXliffState triggers this handler, it just writes back the
        /// value it read.
        /// </summary>
        private void openingStudioState_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (openingXliffState.SelectedIndex == -1 || openingStudioState.SelectedIndex == -1) return;

            _settings.OpeningStatusMapping[(TranslationState)openingXliffState.SelectedItem] = GetSelectedStudioStatus(openingStudioState);
        }


        private void savingXliffStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (savingStudioStatus.SelectedIndex == -1 || savingXliffStatus.SelectedIndex == -1) return;
    
            _settings.SavingStatusMapping[GetSelectedStudioStatus(savingStudioStatus)] =  (TranslationState)savingXliffStatus.SelectedItem;
        }

        /// <summary>
        /// Both studio combos hold only GarletorConfirmationLevel items, so the cast holds. Callers
        /// check SelectedIndex first because an empty selection gives null here.
        /// </summary>
        private ConfirmationLevel GetSelectedStudioStatus(ComboBox comboBox)
        {
            return ((GarletorConfirmationLevel)comboBox.SelectedItem).ConfirmationLevel;
        }
        
        /// <summary>
        /// Takes the level from the list's selected item rather than from e.Index. It changes
        /// nothing when no item is selected or a load is in progress.
        /// </summary>
        private void clbStudioStatuses_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            var selectedItem = clbStudioStatuses.SelectedItem as GarletorConfirmationLevel;
            if (selectedItem == null || _shouldIgnoreItemCheck) return;
            if (e.NewValue == CheckState.Checked)
                _settings.StatusLocking.Add(selectedItem.ConfirmationLevel);
            if (e.NewValue == CheckState.Unchecked)
                _settings.StatusLocking.Remove(selectedItem.ConfirmationLevel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// All four combos use DropDownList, so SelectedItem is always one of the filled entries,
        /// which the casts in the handlers depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Filters.UI.Xliff2.SegmentStatusMappingSettingsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.savingXliffStatus = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.savingStudioStatus = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.openingStudioState = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.openingXliffState = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.clbStudioStatuses = new System.Windows.Forms.CheckedListBox();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.tableLayoutPanel3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.savingXliffStatus, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.label6, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.savingStudioStatus, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.label7, 1, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // savingXliffStatus
            // 
            this.savingXliffStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.savingXliffStatus.FormattingEnabled = true;
            resources.ApplyResources(this.savingXliffStatus, "savingXliffStatus");
            this.savingXliffStatus.Name = "savingXliffStatus";
            this.savingXliffStatus.SelectedIndexChanged += new System.EventHandler(this.savingXliffStatus_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // savingStudioStatus
            // 
            this.savingStudioStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.savingStudioStatus.FormattingEnabled = true;
            resources.ApplyResources(this.savingStudioStatus, "savingStudioStatus");
            this.savingStudioStatus.Name = "savingStudioStatus";
            this.savingStudioStatus.SelectedIndexChanged += new System.EventHandler(this.savingStudioStatus_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.openingStudioState, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.openingXliffState, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // openingStudioState
            // 
            this.openingStudioState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.openingStudioState.FormattingEnabled = true;
            resources.ApplyResources(this.openingStudioState, "openingStudioState");
            this.openingStudioState.Name = "openingStudioState";
            this.openingStudioState.SelectedIndexChanged += new System.EventHandler(this.openingStudioState_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // openingXliffState
            // 
            this.openingXliffState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.openingXliffState.FormattingEnabled = true;
            resources.ApplyResources(this.openingXliffState, "openingXliffState");
            this.openingXliffState.Name = "openingXliffState";
            this.openingXliffState.SelectedIndexChanged += new System.EventHandler(this.openingXliffState_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Name = "panel1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.clbStudioStatuses, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // clbStudioStatuses
            // 
            resources.ApplyResources(this.clbStudioStatuses, "clbStudioStatuses");
            this.clbStudioStatuses.CheckOnClick = true;
            this.tableLayoutPanel2.SetColumnSpan(this.clbStudioStatuses, 3);
            this.clbStudioStatuses.FormattingEnabled = true;
            this.clbStudioStatuses.Name = "clbStudioStatuses";
            this.clbStudioStatuses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbStudioStatuses_ItemCheck);
            // 
            // SegmentStatusMappingSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "SegmentStatusMappingSettingsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region private variables
        private IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox4;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label5;
        private ComboBox savingXliffStatus;
        private Label label6;
        private ComboBox savingStudioStatus;
        private Label label7;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox openingStudioState;
        private Label label2;
        private ComboBox openingXliffState;
        private Label label4;
        private Label label1;
        private Panel panel1;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label3;
        private CheckedListBox clbStudioStatuses;
        #endregion
    }
}
