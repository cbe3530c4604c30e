using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Filters.UI.Common.AdministrationUI
{
    /// <summary>
    /// The control class for:
    /// Embedded content -> Combobox -> File type
    /// </summary>
    public class EmbeddedProcessorIdComboBox : ComboBox
    {
        /// <summary>
        /// The text that gets appended to the end of a Processor Id string in the collection if the file type is not available
        /// </summary>
        private static readonly string NotAvailableSuffix = $" ({StringResources.EmbeddedProcessorComboBox_NotAvailable})";

        /// <summary>
        /// All of the different file types that are available as an embedded processor
        /// </summary>
        private IList<string> _availableOptions;

        /// <summary>
        /// The file type currently selected on this control
        /// </summary>
        public string SelectedFileTypeId { get; private set; }

        /// <summary>
        /// Initialize the combobox with the current selection and make it ready for use. This needs to be called before the control will do anything.
        /// </summary>
        /// <param name="availableIds"> The various file types that are available for selection </param>
        /// <param name="currentSelection"> The file type selected for this control </param>
        public void Initialize(IList<string> availableIds, string currentSelection)
        {
            // We don't want this to be an editable combo box because it causes weird behaviour
            DropDownStyle = ComboBoxStyle.DropDownList;

            // No where to go unless we have something to put in the combo box
            if (availableIds == null || availableIds.Count == 0)
                return;

            // The list is kept by reference, so the caller's later changes to it show up on the
            // next reload.
            _availableOptions = availableIds;
            // An empty or null saved selection falls back to the first option.
            SelectedFileTypeId = string.IsNullOrEmpty(currentSelection) ? availableIds[0] : currentSelection;

            LoadOptions();
            // Subscribed after the first load so the initial selection does not run the handler.
            SelectedIndexChanged += OnSelectedIndexChanged;
        }

        /// <summary>
        /// Called when the user chooses from the combo box - this determines how we handle the current selected index
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 occurs when nothing is selected, for example while Items is cleared during a
            // reload.
            if (SelectedIndex < 0)
                return;

            // Set the ProcessorId and if we discover that it had the WARNING string removed
            // then we need to reload the options because we have a  different set
            var selection = (string)Items[SelectedIndex];
            // Strips the warning so the stored id matches the raw file type id.
            if (selection.EndsWith(NotAvailableSuffix))
            {
                selection = selection.Substring(0, selection.Length - NotAvailableSuffix.Length);
            }

            var currentSelectionId = SelectedFileTypeId;
            SelectedFileTypeId = selection.EndsWith(NotAvailableSuffix) ? selection.Substring(0, selection.Length - NotAvailableSuffix.Length) : selection;

            // If the user has reselected the SAME item (which can happen) then we don't need to reload our options
            if (SelectedFileTypeId == currentSelectionId)
                return;

            // If the selected item is NOT in our list of options then we will need to reload the list
            if (!_availableOptions.Contains(currentSelectionId))
            {
                // Only the previous id can be missing from the options. Reloading drops its "(Not
                // Available)" entry. The reselect inside LoadOptions re-enters this handler with
                // the same id and returns early.
                LoadOptions();
            }
        }

        /// <summary>
        /// Load the combobox with our current list of options
        /// </summary>
        private void LoadOptions()
        {
            Items.Clear();

            // Add the rest of our options so that the user can choose
            foreach (var id in _availableOptions)
            {
                Items.Add(id);
            }

            // Try to select the current selection
            var index = _availableOptions.IndexOf(SelectedFileTypeId);
            if (index >= 0)
            {
                SelectedIndex = index;
                return;
            }

            // If not found, it is probably because we need to add a warning '(Not Available)' to the string and then
            // select it
            Items.Add($"{SelectedFileTypeId}{NotAvailableSuffix}");
            // A saved id that is not available is kept and shown last with the warning instead of
            // being silently replaced.
            SelectedIndex = Items.Count - 1;
        }
    }
}
