using System;
using System.Windows.Forms;

namespace Filters.UI.MSOffice.Excel
{
    /// <summary>
    /// The form that contains the logic for the user to add a column to the extraction. 
    /// </summary>
    public partial class AddColumnForm : Form
    {
        /// <summary>
        /// AddColumn method to be invoked if the user will specify a valid value
        /// </summary>
        public Predicate<string> AddColumn { get; set; }

        /// <summary>
        /// IsColumnValid method to be invoked when the user specifies a value.
        /// </summary>
        public Predicate<string> IsColumnValid { get; set; }

        /// <summary>
        /// IsColumnUnique method to be invoked when the user specifies a value.
        /// </summary>
        public Predicate<string> IsColumnUnique { get; set; }

        /// <summary>
        /// Creates a new <see cref="AddColumnForm"/>. <see cref="AddColumn"/> is the add action,
        /// <see cref="IsColumnValid"/> validates a value and <see cref="IsColumnUnique"/> 
        /// checks if the value is unique.
        /// </summary>
        public AddColumnForm()
        {
            // AddColumn, IsColumnValid and IsColumnUnique must be set before OK is pressed,
            // because they are called without null checks.
            InitializeComponent();
        }

        /// <summary>
        /// The code to execute when the user presses the ok button on the form. 
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">The event arguments</param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Input is upper-cased before validation and adding, so "ab" and "AB" count as the
            // same column.
            var newColumn = columnTextBox.Text.ToUpperInvariant();
            //clear error
            columnErrorProvider.SetError(columnTextBox, null);
            if (ValidateColumn(newColumn))
            {
                AddColumn(newColumn);
            }
            else
            {
                // The OK button's DialogResult would close the form. Resetting it to None keeps
                // the dialog open so the error can be corrected.
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Verifies that the column is valid and unique
        /// </summary>
        /// <param name="column">the column name</param>
        private bool ValidateColumn(string column)
        {
            // An empty entry is rejected first, so the predicates never receive an empty string.
            if (string.IsNullOrEmpty(column))
            {
                SetErrorMessageAndDisableOkButton(ExcelResources.EmptyTextErrorProviderFailure);
                return false;
            }
            // Validity is checked before uniqueness, and only the first failing check's message is
            // shown.
            if (!IsColumnValid(column))
            {
                SetErrorMessageAndDisableOkButton(ExcelResources.InvalidColumnErrorProviderFailure);
                return false;
            }
            if (!IsColumnUnique(column))
            {
                SetErrorMessageAndDisableOkButton(ExcelResources.NotUniqueColumnErrorProviderFailure);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets error message on bad user-inputs in the form.
        /// </summary>
        /// <param name="error">error message</param>
        private void SetErrorMessageAndDisableOkButton(string error)
        {
            // The message stays beside the text box until the next OK click clears it.
            columnErrorProvider.SetError(columnTextBox, error);
        }
    }
}
