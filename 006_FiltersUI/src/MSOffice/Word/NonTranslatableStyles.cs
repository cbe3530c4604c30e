/*
 * Shows a settings object's non-translatable style rules in a two-column grid and keeps that grid
 * and the settings list in step. Assigning Settings fills the grid through UpdateControl. Add,
 * edit and remove change grid rows first, then UpdateSettings rebuilds the settings list from the
 * rows. The add/edit dialog is given a callback that checks style names against the grid and
 * returns false to reject the change. The page class hosts the control and reloads it after the
 * base reset or refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.MSOffice.Word;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MSOffice.Word
{
    public partial class NonTranslatableStyles : UserControl, IFileTypeSettingsAware<UserSettingsNonTranslatableStyles>
    {
        #region Constructor

        public NonTranslatableStyles()
        {
            InitializeComponent();
        }

        #endregion Constructor

        /// <summary>
        /// Each rule object goes into the first cell, and the second cell is checked when its
        /// TagProperty is TagAny. _settings is read directly, so Settings must already be assigned.
        /// </summary>
        public void UpdateControl()
        {
            listNonTranslatableStyles.Rows.Clear ();

            foreach (var item in _settings.NonTranslatableStyleMappingRules)
                listNonTranslatableStyles.Rows.Add(item, item.TagProperty == TagProperty.TagAny);

            EnableButtons ();
        }

        #region Private Methods

        /// <summary>
        /// The grid is treated as the source of truth: the list is cleared and refilled in row
        /// order. A first cell that is not a rule adds null through the as cast.
        /// </summary>
        private void UpdateSettings()
        {
            _settings.NonTranslatableStyleMappingRules.Clear ();

            foreach (DataGridViewRow row in listNonTranslatableStyles.Rows)
                _settings.NonTranslatableStyleMappingRules.Add (row.Cells ["ItemColumn"].Value as NonTranslatableStyleMappingRule);

            EnableButtons ();
        }

        /// <summary>
        /// Only Remove is tied to the selection; Edit stays enabled and simply returns when no row
        /// is selected.
        /// </summary>
        private void EnableButtons()
        {
            btnRemoveStyle.Enabled = listNonTranslatableStyles.SelectedRows.Count != 0;
        }

        private void NonTranslatableStyles_Load(object sender, EventArgs e)
        {
            EnableButtons ();
        }

        /// <summary>
        /// Unlike ItemExistInLists, this check shows no message. Both compare exact, case-sensitive
        /// names: callers trim the new name, but stored names are compared as stored, so "Code " in
        /// the grid does not match "Code".
        /// </summary>
        private bool ContainsStyleItem (string newStyleName)
        {
            return listNonTranslatableStyles.Rows.Cast<DataGridViewRow> ().Any (item => ((NonTranslatableStyleMappingRule) item.Cells ["ItemColumn"].Value).StyleName == newStyleName);
        }

        private bool ItemExistInLists (string newStyleName)
        {
            foreach ( var item in listNonTranslatableStyles.Rows)
                if (((NonTranslatableStyleMappingRule) ((DataGridViewRow) item).Cells ["ItemColumn"].Value).StyleName == newStyleName)
                {
                    MessageBox.Show (StringResources.StyleExists, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }

            return false;
        }
        #endregion Private Methods

        private void btnAddStyle_Click(object sender, EventArgs e)
        {
            var addEditForm = new AddEditNonTranslatableStyleForm (null)
            {
                AddNonTranslatableStyle = delegate (NonTranslatableStyleMappingRule newStyleMappingRule)
                                              {
                                                  // Only the name used for the duplicate check is
                                                  // trimmed; the rule itself is added with its name
                                                  // unchanged.
                                                  if (ItemExistInLists (newStyleMappingRule.StyleName.Trim ()))
                                                      return false;

                                                  listNonTranslatableStyles.Rows.Add(newStyleMappingRule, newStyleMappingRule.TagProperty == TagProperty.TagAny);
                                                  UpdateSettings();
                                                  return true;
                                              },
                Text = StringResources.AddNonTranslatableStyleDialogTitle
            };
            addEditForm.ShowDialog ();
        }

        private void btnEditStyle_Click(object sender, EventArgs e)
        {
            if (listNonTranslatableStyles.SelectedRows.Count == 0)
                return;

            var row = listNonTranslatableStyles.SelectedRows [0];
            var oldStyleMappingRule = row.Cells ["ItemColumn"].Value as NonTranslatableStyleMappingRule;
            if (oldStyleMappingRule == null)
                return;

            var addEditForm = new AddEditNonTranslatableStyleForm (oldStyleMappingRule)
            {
                AddNonTranslatableStyle = delegate (NonTranslatableStyleMappingRule newStyleMappingRule)
                {
                    // The edit is rejected if no row still holds the original rule's trimmed name.
                    if (!ContainsStyleItem(oldStyleMappingRule.StyleName.Trim()))
                        return false;
                    // The duplicate check runs only when the name changed, so changing just the
                    // tag setting of "Code" does not collide with its own row.
                    if (newStyleMappingRule.StyleName != oldStyleMappingRule.StyleName && ItemExistInLists(newStyleMappingRule.StyleName.Trim())) 
                        return false;

                    // The captured row is updated in place, so the rule keeps its position in the
                    // grid and in the rebuilt list.
                    row.Cells["ItemColumn"].Value = newStyleMappingRule;
                    row.Cells["TypeColumn"].Value = newStyleMappingRule.TagProperty == TagProperty.TagAny;
                    UpdateSettings ();
                    return true;
                },
                Text = StringResources.EditNonTranslatableStyleDialogTitle
            };
            addEditForm.ShowDialog ();
        }

        private void btnRemoveStyle_Click(object sender, EventArgs e)
        {
            if (listNonTranslatableStyles.SelectedRows.Count != 0)
                listNonTranslatableStyles.Rows.Remove (listNonTranslatableStyles.SelectedRows [0]);

            // The list is rebuilt even when no row was selected or removed.
            UpdateSettings();
        }

        #region IFileTypeSettingsAware<UserSettingsNonTranslatableStyles> Members

        /// <summary>
        /// Stays null until the host assigns Settings, and the setter reloads the grid immediately.
        /// </summary>
        UserSettingsNonTranslatableStyles _settings;
        public UserSettingsNonTranslatableStyles Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                UpdateControl ();
            }
        }

        #endregion IFileTypeSettingsAware<UserSettingsNonTranslatableStyles> Members
    }

    #region UserSettingsNonTranslatableStylesPage
    
    internal class NonTranslatableStylesPage : Filters.UI.Common.Shared.AbstractFilterSettingsPage
        <
            NonTranslatableStyles, UserSettingsNonTranslatableStyles
        >
    {
        public NonTranslatableStylesPage()
        {
            Id = "DocxUserSettingsNonTranslatableStyles_2";
            Name = StringResources.NonTranslatableStylesPage_Name;
            HelpTopic = "Word_2007_2016";
        }

        public override void ResetToDefaults()
        {
            // The grid is reloaded after the base call so it shows whatever the base reset leaves
            // in the settings.
            base.ResetToDefaults ();
            Control.UpdateControl();
        }
        
        public override void Refresh()
        {
            base.Refresh();
            // Reloads the grid from the current settings after the base refresh.
            Control.UpdateControl();
        }
    }

    #endregion UserSettingsNonTranslatableStyles
}
