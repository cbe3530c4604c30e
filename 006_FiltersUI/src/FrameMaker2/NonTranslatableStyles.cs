/*
 * Edits the list of non-translatable style names held by a NonTranslatableStylesSettings object.
 * Assigning Settings fills the list box. Each add, edit or remove changes the list box first and
 * then copies the whole list back into the settings, so the settings follow what is shown. Adding
 * and editing open AddEditNonTranslatableStyleForm with a callback that rejects duplicate names
 * before it touches the list. Settings must be assigned before UpdateControl or any button is
 * used, because _settings is read without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.FrameMaker2
{
    /// <summary>
    /// Control displaying document styles settings for filter configuration
    /// </summary>
    public partial class NonTranslatableStyles : UserControl, IFileTypeSettingsAware<NonTranslatableStylesSettings>
    {
        private NonTranslatableStylesSettings _settings = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public NonTranslatableStyles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets and gets the settings object that should be displayed/updated.
        /// </summary>
        public NonTranslatableStylesSettings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                UpdateControl();
            }
        }

        /// <summary>
        /// This method will update the control with the current value of the associated settings object
        /// </summary>
        public void UpdateControl()
        {
            // Clearing first makes repeated calls, such as after a reset, replace the items rather
            // than append to them.
            this.listStyles.Items.Clear();
            foreach (string styleName in _settings.NonTranslatableStyles)
            {
                this.listStyles.Items.Add(styleName);
            }
            EnableButtons();
        }

        private void UpdateSettings()
        {
            // The settings list is rebuilt from the list box in display order, so it matches the
            // list box exactly after every change.
            _settings.NonTranslatableStyles.Clear();
            foreach (var item in this.listStyles.Items)
            {
                _settings.NonTranslatableStyles.Add(item.ToString());
            }
            EnableButtons();
        }

        private void EnableButtons()
        {
            this.btnRemoveStyle.Enabled = this.listStyles.SelectedItem != null;
            this.btnEditStyle.Enabled = this.listStyles.SelectedItem != null;
        }

        private void NonTranslatableStyles_Load(object sender, EventArgs e)
        {
            EnableButtons();
        }

        private bool ContainsStyleItem(string newStyleName)
        {
            // The match is exact and case-sensitive. Callers pass trimmed text, which matches how
            // names are stored, so adding " Body " after "Body" is reported as an existing style.
            return (from object item in this.listStyles.Items.OfType<string>() where (string) item == newStyleName select item).Any();
        }

        private void btnAddStyle_Click(object sender, EventArgs e)
        {
            var settingsForm = new AddEditNonTranslatableStyleForm(AddNonTranslatableStyle, null)
            {
                Text = StringResources.AddNonTranslatableStyleDialogTitle
            };
            settingsForm.ShowDialog();
        }

        private void btnEditStyle_Click(object sender, EventArgs e)
        {
            if (this.listStyles.SelectedItem == null)
            {
                return;
            }
            string oldName = this.listStyles.SelectedItem.ToString();
            if (string.IsNullOrEmpty(oldName))
            {
                return;
            }
            // The lambda keeps the selected name so the callback knows which entry to replace.
            var settingsForm = new AddEditNonTranslatableStyleForm(newItem => EditNonTranslatableStyle(oldName, newItem), oldName)
            {
                Text = StringResources.EditNonTranslatableStyleDialogTitle
            };
            settingsForm.ShowDialog();
        }

        /// <summary>
        /// Returns false and shows an error when the trimmed name is already listed; otherwise it
        /// stores the trimmed name and returns true.
        /// </summary>
        private bool AddNonTranslatableStyle(string name)
        {
            if (ContainsStyleItem(name.Trim()))
            {
                MessageBox.Show(StringResources.StyleExists, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            this.listStyles.Items.Add(name.Trim());
            // With nothing selected, the first item is selected so that Remove and Edit become
            // enabled.
            if (this.listStyles.SelectedIndex < 0)
            {
                this.listStyles.SelectedIndex = 0;
            }
            UpdateSettings();
            return true;
        }

        private bool EditNonTranslatableStyle(string oldName, string newItem)
        {
            // Returns false without a message if the original entry is no longer in the list.
            if (!ContainsStyleItem(oldName.Trim()))
            {
                return false;
            }
            if (newItem != oldName && ContainsStyleItem(newItem.Trim()))
            {
                MessageBox.Show(StringResources.StyleExists, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Removing and re-adding moves the edited name to the end of the list, where it is
            // then selected.
            this.listStyles.Items.Remove(oldName);
            this.listStyles.Items.Add(newItem.Trim());
            this.listStyles.SelectedItem = newItem.Trim();
            UpdateSettings();
            return true;
        }
        private void btnRemoveStyle_Click(object sender, EventArgs e)
        {
            var index = this.listStyles.SelectedIndex;
            if (this.listStyles.SelectedItem != null)
            {
                this.listStyles.Items.Remove(this.listStyles.SelectedItem);
            }
            // Keeps the selection at the same position and steps back at the end: removing index 2
            // of three items selects index 1, and removing the only item gives -1, which clears
            // the selection.
            this.listStyles.SelectedIndex = (index < this.listStyles.Items.Count ? index : index - 1);
            UpdateSettings();
        }

        private void listStyles_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableButtons();
        }
    }
}
