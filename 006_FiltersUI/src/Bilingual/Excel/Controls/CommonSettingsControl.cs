/*
 * Edits a CommonSettings object for a bilingual Excel filter, holding column letters in text boxes
 * and list boxes and exclusion and existing-translation options in check boxes. Assigning Settings
 * copies values into the controls, and UpdateSettings writes them back with text-box columns
 * upper-cased. Every text edit or list deletion reruns ValidateColumnInputs, which stores a
 * message on each of four error providers. ValidateInput only reads those stored messages. New
 * context and comment columns are entered through a modal AddColumnForm that is given this
 * control's validity and uniqueness checks as callbacks.
 */
using System;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using System.Windows.Forms;
using Filters.UI.Bilingual.Excel.Validators;
using Filters.UI.MSOffice.Excel;

namespace Filters.UI.Bilingual.Excel.Controls
{
	public partial class CommonSettingsControl : UserControl, IFileTypeSettingsAware<CommonSettings>
	{
		/// <summary>
		/// Stays null until Settings is assigned, and LoadSettings and UpdateSettings dereference
		/// it, so Settings must be set before either is called.
		/// </summary>
		private CommonSettings _settings;
	    private readonly ColumnInputValidator _columnInputValidator;

	    public CommonSettingsControl()
		{
			InitializeComponent();
		    _columnInputValidator = new ColumnInputValidator();
		}

		/// <summary>
		/// Each text-box assignment raises TextChanged when the text differs, so validation runs as
		/// fields are filled, before the list boxes are reloaded. Clearing each list first means
		/// repeated loads replace items instead of appending duplicates.
		/// </summary>
		public void LoadSettings()
		{
			sourceTextBox.Text = _settings.SourceColumn;
			translationTextBox.Text = _settings.TargetColumn;
		    lengthLimitationTextBox.Text = _settings.LengthLimitationColumn;
			targetColumnForCommentsTextBox.Text = _settings.TargetColumnForStoringNewComments;
			firstColHeadCheckBox.Checked = _settings.ExcludeFirstLine;
			translationContentCheckBox.Checked = _settings.ExcludeTargetContent;
			cellsWithFormattedNumbersCheckBox.Checked = _settings.ExcludeCellsWithFormattedNumbers;
			confirmExistingTransCheckBox.Checked = _settings.ConfirmExistingTranslations;
			lockExistingTransCheckBox.Checked = _settings.LockExistingTranslations;

			contextInformationListBox.Items.Clear();
			foreach (string p in _settings.ContextInformationColumns)
			{
				contextInformationListBox.Items.Add(p);
			}

			commentsInformationListBox.Items.Clear();
			foreach (string p in _settings.CommentInformationColumns)
			{
				commentsInformationListBox.Items.Add(p);
			}

			SetDefaultEnabledValues();
		}

        /// <summary>
        /// Does not validate again; it trusts the messages left by the last ValidateColumnInputs
        /// pass. It returns true only when all four providers are empty; otherwise it shows the
        /// failure dialog and returns false.
        /// </summary>
        public bool ValidateInput()
		{
		    string sourceError = sourceErrorProvider.GetError(sourceTextBox);
		    string translationError = translationErrorProvider.GetError(translationTextBox);
		    string lengthLimitationError = lengthLimitationErrorProvider.GetError(lengthLimitationTextBox);
            string targetColumnForCommentsError = targetColumnForCommentsErrorProvider.GetError(targetColumnForCommentsTextBox);

		    if (string.IsNullOrEmpty(sourceError) && string.IsNullOrEmpty(translationError) && string.IsNullOrEmpty(lengthLimitationError) && string.IsNullOrEmpty(targetColumnForCommentsError))
		    {
		        return true;
		    }

		    ShowErrorMessage();
	        return false;
		}

		/// <summary>
		/// Text-box columns are upper-cased with the invariant culture, so "ab" is stored as "AB".
		/// List items are copied as they appear. Both lists are cleared and refilled, so the
		/// settings end up holding exactly the list-box contents.
		/// </summary>
		public void UpdateSettings()
		{
			_settings.SourceColumn = sourceTextBox.Text.ToUpperInvariant();
			_settings.TargetColumn = translationTextBox.Text.ToUpperInvariant();
		    _settings.LengthLimitationColumn = lengthLimitationTextBox.Text.ToUpperInvariant();
			_settings.TargetColumnForStoringNewComments = targetColumnForCommentsTextBox.Text.ToUpperInvariant();
			_settings.ExcludeFirstLine = firstColHeadCheckBox.Checked;
			_settings.ExcludeTargetContent = translationContentCheckBox.Checked;
			_settings.ExcludeCellsWithFormattedNumbers = cellsWithFormattedNumbersCheckBox.Checked;
			_settings.ConfirmExistingTranslations = confirmExistingTransCheckBox.Checked;
			_settings.LockExistingTranslations = lockExistingTransCheckBox.Checked;

			_settings.ContextInformationColumns.Clear();
			foreach (string p in contextInformationListBox.Items)
			{
				_settings.ContextInformationColumns.Add(p);
			}

			_settings.CommentInformationColumns.Clear();
			foreach (string p in commentsInformationListBox.Items)
			{
				_settings.CommentInformationColumns.Add(p);
			}
		}

		public CommonSettings Settings
		{
			get
			{
				return _settings;
			}
			set
			{
				// The setter reloads the controls, so assigning a new object refreshes the whole
				// UI.
				_settings = value;
				LoadSettings();
			}
		}

	    /// <summary>
	    /// Both delete buttons start disabled because a freshly filled list has no selection. The
	    /// context group is usable only while the first-line exclusion box is checked.
	    /// </summary>
	    private void SetDefaultEnabledValues()
		{
			contextGroupBox.Enabled = firstColHeadCheckBox.Checked;
			deleteCommentButton.Enabled = false;
			deleteContextButton.Enabled = false;
		}


		/// <summary>
		/// The selection is dropped before the group is toggled, so no earlier selection stays
		/// behind for the context delete button.
		/// </summary>
		private void firstColHeadCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			contextInformationListBox.ClearSelected();
			contextGroupBox.Enabled = firstColHeadCheckBox.Checked;
		}

		private void addContextButton_Click(object sender, EventArgs e)
		{
		    // Always reports success; the form receives this as its Predicate and only adds the
		    // column.
		    bool Action(string newColumn)
		    {
		        contextInformationListBox.Items.Add(newColumn);
		        return true;
		    }

		    // Passing true makes the uniqueness check also compare against the target column for
		    // new comments.
		    OpenAddColumnForm(Action, StringResources.AddContextInformationTitle, true);
		}

		private void addCommentButton_Click(object sender, EventArgs e)
		{
		    bool Action(string newColumn)
		    {
		        commentsInformationListBox.Items.Add(newColumn);
		        return true;
		    }

		    // Passing false lets a comment column equal the target column for new comments.
		    OpenAddColumnForm(Action, StringResources.AddCommentInformationTitle, false);
		}

	    private void deleteContextButton_Click(object sender, EventArgs e)
		{
		    var selected = contextInformationListBox.SelectedItems;
		    // Removing selected[0] also shrinks SelectedItems, so the loop ends when nothing is
		    // selected. With three selected items it removes three items and validates three
		    // times. Validation must rerun because the text-box uniqueness rules depend on the
		    // list contents.
		    while (selected.Count != 0)
			{
			    contextInformationListBox.Items.Remove(selected[0]);
                ValidateColumnInputs();
            }
		}

        private void deleteCommentButton_Click(object sender, EventArgs e)
		{
		    var selected = commentsInformationListBox.SelectedItems;
		    while (selected.Count != 0)
			{
				commentsInformationListBox.Items.Remove(selected[0]);
                ValidateColumnInputs();
            }
		}

		private void contextInformationListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// In a multi-select list, SelectedItem is the first selected item, so the button is
			// enabled whenever at least one item is selected.
			deleteContextButton.Enabled = contextInformationListBox.SelectedItem != null;
		}

		private void commentsInformationListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			deleteCommentButton.Enabled = commentsInformationListBox.SelectedItem != null;
		}

	    private void sourceTextBox_TextChanged(object sender, EventArgs e)
	    {
            // All four fields are revalidated, not just this one, because changing one column can
            // create or clear a duplicate error on another.
            ValidateColumnInputs();
	    }

		private void translationTextBox_TextChanged(object sender, EventArgs e)
		{
            ValidateColumnInputs();
        }

	    private void lengthLimitationTextBox_TextChanged(object sender, EventArgs e)
	    {
	        ValidateColumnInputs();
	    }

	    private void targetColumnForCommentsTextBox_TextChanged(object sender, EventArgs e)
	    {
	        ValidateColumnInputs();
	    }

		private void translationContentCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            // Keeps this box and the confirm box mutually exclusive. Unchecking the other box
            // raises its handler, which sees it unchecked and stops, so the two handlers never
            // loop.
            if(translationContentCheckBox.Checked) UncheckIfChecked(confirmExistingTransCheckBox);

		}

		private void confirmExistingTransCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            if(confirmExistingTransCheckBox.Checked) UncheckIfChecked(translationContentCheckBox);
		}

	    private static void UncheckIfChecked(CheckBox checkBox)
	    {
	        if (checkBox.Checked)
	        {
	            checkBox.Checked = false;
	        }
	    }


        private void ShowErrorMessage()
		{
			MessageBox.Show(StringResources.MessageValidationFailure, StringResources.MessageValidationFailureTitle,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

        private void OpenAddColumnForm(Predicate<string> addColumn, string titleText, bool validateWithTargetColumnForComments)
	    {
	        // The using block disposes the form after the modal dialog closes.
	        using (var addColumnForm = new AddColumnForm())
	        {
	            addColumnForm.AddColumn = addColumn;
	            addColumnForm.IsColumnValid = IsColumnValid;
	            addColumnForm.IsColumnUnique = (c => IsColumnUnique(c, validateWithTargetColumnForComments));
	            addColumnForm.Text = titleText;
	            addColumnForm.ShowDialog();
	        }
	    }

	    private bool IsColumnValid(string column)
	    {
	        return _columnInputValidator.IsColumnValid(column);
	    }

	    /// <summary>
	    /// Text boxes are upper-cased before comparison, but list items are matched with Contains
	    /// as stored. For example, source "b" rejects column "B".
	    /// </summary>
	    private bool IsColumnUnique(string column, bool validateWithTargetColumnForComments)
		{
		    return sourceTextBox.Text.ToUpperInvariant() != column &&
				translationTextBox.Text.ToUpperInvariant() != column &&
                 lengthLimitationTextBox.Text.ToUpperInvariant() != column &&
				 !contextInformationListBox.Items.Contains(column) &&
				 !commentsInformationListBox.Items.Contains(column) &&
				 (!validateWithTargetColumnForComments || targetColumnForCommentsTextBox.Text.ToUpperInvariant() != column);
		}

	    /// <summary>
	    /// Required checks run for source and translation; the two optional fields are checked
	    /// afterwards with their own flags.
	    /// </summary>
	    private void ValidateColumnInputs()
	    {
	        ValidateWithErrorProvider(sourceErrorProvider, sourceTextBox);

	        ValidateWithErrorProvider(translationErrorProvider, translationTextBox);

	        ValidateWithErrorProvider(lengthLimitationErrorProvider, lengthLimitationTextBox, columnIsOptional: true);

            ValidateWithErrorProvider(targetColumnForCommentsErrorProvider, targetColumnForCommentsTextBox, columnIsOptional: true, isTargetColumnForNewComments: true);
	    }

	    private void ValidateWithErrorProvider(ErrorProvider errorProvider, Control textBox,
	        bool columnIsOptional = false, bool isTargetColumnForNewComments = false)
	    {
	        string message = ValidateColumn(textBox.Text.ToUpperInvariant(), columnIsOptional, isTargetColumnForNewComments);
	        if (string.IsNullOrEmpty(message))
	        {
	            // Clear removes every error on this provider, which is equivalent here because
	            // each provider serves a single text box.
	            errorProvider.Clear();
            }
	        else
	        {
	            errorProvider.SetError(textBox, message);
	        }
        }

	    /// <summary>
	    /// Returns the first failing rule's message, or an empty string when the column passes. For
	    /// example, source "A" and translation "a" both reach the last rule and both get the
	    /// not-unique error.
	    /// </summary>
	    private string ValidateColumn(string column, bool columnIsOptional, bool isTargetColumnForNewComments)
	    {
	        var result = CheckIfEmpty(column, columnIsOptional);
	        if (result != null)
	        {
	            return result;
	        }

	        if (!IsColumnValid(column))
	        {
	            return StringResources.InvalidColumnErrorProviderFailure;
	        }

	        // The target column for new comments skips the comments checks, because the second
	        // comparison would otherwise match the column against itself.
	        if (contextInformationListBox.Items.Contains(column) || !isTargetColumnForNewComments && (commentsInformationListBox.Items.Contains(column) || AreColumnsEqual(targetColumnForCommentsTextBox.Text, column)))
	        {
	            return StringResources.NotUniqueColumnErrorProviderFailure;
	        }

	        // The length-limitation field skips this rule for the same self-match reason, while
	        // required fields and the target column for new comments are checked against it.
	        if ((!columnIsOptional || isTargetColumnForNewComments) && AreColumnsEqual(lengthLimitationTextBox.Text, column))
	        {
	            return StringResources.NotUniqueColumnErrorProviderFailure;
	        }

	        // The optional fields are checked against source and translation, and source and
	        // translation against each other.
	        if (columnIsOptional ? (AreColumnsEqual(sourceTextBox.Text, column) || AreColumnsEqual(translationTextBox.Text, column)) : AreColumnsEqual(sourceTextBox.Text, translationTextBox.Text))
	        {
	            return StringResources.NotUniqueColumnErrorProviderFailure;
            }

	        return string.Empty;
	    }
        /// <summary>
        /// Has three outcomes: null means the text is non-empty and checks continue; an empty
        /// string means an accepted empty optional field and ends ValidateColumn; a message means a
        /// required field is empty.
        /// </summary>
        private string CheckIfEmpty(string column, bool columnIsOptional)
	    {
	        if (!string.IsNullOrEmpty(column))
	        {
	            return null;
	        }

	        if (!columnIsOptional)
	        {
	            return StringResources.EmptyTextErrorProviderFailure;
	        }

            return string.Empty;
	    }

	    private bool AreColumnsEqual(string column1, string column2)
	    {
	        // The comparison is case-insensitive because both sides are upper-cased.
	        return column1.ToUpperInvariant() == column2.ToUpperInvariant();
	    }
	}
}
