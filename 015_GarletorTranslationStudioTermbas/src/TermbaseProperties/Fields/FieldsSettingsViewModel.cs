/*
 * Backs an editable grid of termbase descriptive fields, where loaded existing and new fields are
 * followed by a blank placeholder row that becomes a real field once a name is typed and focus
 * leaves it. Name edits and deletions revalidate names across the editable rows. They then rewrite
 * the setup context's NewFields list with every editable, error-free, non-placeholder row. A
 * second type pairs each selectable field type with its display text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.Converters;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Fields
{
    public class FieldsSettingsViewModel : ViewModelBase
    {
        private readonly ITermbaseSetupContext _context;
        public FieldsSettingsViewModel(ITermbaseSetupContext context)
        {
            _context = context;
            // Fields must exist before InitializePlaceholder, called last in the constructor,
            // appends the blank row.
            Fields = new ObservableCollection<FieldSettingsItemViewModel>();

            FieldNameLostFocusCommand = new RelayCommand<FieldSettingsItemViewModel>(OnFieldNameLostFocus);
            DeleteFieldCommand = new RelayCommand<FieldSettingsItemViewModel>(DeleteField, CanDeleteField);

            // FieldType.None is filtered out so it cannot be offered as a choice; every other enum
            // value gets a wrapper.
            FieldTypes = Enum.GetValues(typeof(FieldType)).Cast<FieldType>()
                .Where(f => f != FieldType.None)
                .Select(f => new FieldTypeViewModel(f))
                .ToList();

            InitializePlaceholder();
        }

        public ObservableCollection<FieldSettingsItemViewModel> Fields { get; }
        public List<FieldTypeViewModel> FieldTypes { get; }

        public ICommand FieldNameLostFocusCommand { get; }
        public ICommand DeleteFieldCommand { get; }
        public ICommand EditPicklistValuesCommand { get; }
        /// <summary>
        /// The placeholder row is excluded, so an empty placeholder never makes the page report
        /// errors.
        /// </summary>
        public bool HasErrors => Fields.Any(f => !f.IsPlaceholder && f.HasErrors);

        public void LoadFields(IEnumerable<DescriptiveField> existingFields, IEnumerable<DescriptiveField> newFields)
        {
            // Clearing also drops the old placeholder, so after the existing and new fields are
            // added back, the single call at the end leaves exactly one placeholder as the last
            // row.
            Fields.Clear();
            if (existingFields != null)
            {
                foreach (var ef in existingFields)
                {
                    var vm = FieldSettingsItemViewModel.FromDescriptiveField(ef, this, true);
                    Fields.Add(vm);
                }
            }

            if (newFields != null)
            {
                foreach (var nf in newFields)
                {
                    var vm = FieldSettingsItemViewModel.FromDescriptiveField(nf, this, false);
                    Fields.Add(vm);
                }
            }

            InitializePlaceholder();
        }

        public List<DescriptiveField> GetNewFields()
        {
            // Rows with errors are dropped, so if two new rows both have a name that fails
            // validation, neither reaches the result.
            return Fields.Where(f => !f.IsReadOnly && !f.IsPlaceholder && !f.HasErrors).Select(f => f.ToDescriptiveField()).ToList();
        }

        public bool IsUniqueFieldName(string name, FieldSettingsItemViewModel currentField)
        {
            // Blank names are reported as unique, so this check never flags an empty name.
            if (string.IsNullOrWhiteSpace(name))
            {
                return true;
            }

            // The comparison ignores case, so "Note" and "NOTE" collide; casting to object makes
            // the self-exclusion a reference check.
            return !Fields.Any(f => !f.IsPlaceholder && (object)f != currentField && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private void InitializePlaceholder()
        {
            var placeholder = new FieldSettingsItemViewModel(this, false)
            {
                IsPlaceholder = true,
                Name = string.Empty,
                Placeholder = StringResources.TermbaseManager_Fields_PlaceholderAddNew
            };
            Fields.Add(placeholder);
        }

        private void OnFieldNameLostFocus(FieldSettingsItemViewModel field)
        {
            if ((object)field == null) return;

            if (field.IsPlaceholder)
            {
                if (!string.IsNullOrWhiteSpace(field.Name))
                {
                    ConvertPlaceholderToField(field);
                    return;
                }

                // A whitespace-only name is reset to empty, so the placeholder stays blank instead
                // of becoming a field.
                field.Name = string.Empty;
            }
            else if (!field.IsReadOnly)
            {
                field.RevalidateName();
                // Other editable rows are revalidated because renaming this one can create or
                // clear a duplicate on them; with two rows named "Note", renaming one to "Usage"
                // lets the other lose its error.
                foreach (var other in Fields.Where(f => !f.IsPlaceholder && !f.IsReadOnly && (object)f != field))
                {
                    other.RevalidateName();
                }
            }

            SyncContextNewFields();
        }

        private void ConvertPlaceholderToField(FieldSettingsItemViewModel placeholder)
        {
            // The name is trimmed before validation, so " Note " is stored and compared as "Note".
            placeholder.Name = placeholder.Name.Trim();
            placeholder.IsPlaceholder = false;
            placeholder.RevalidateName();
            // A fresh placeholder is appended after the converted row, so the blank row stays
            // last.
            InitializePlaceholder();
            SyncContextNewFields();
        }

        private void DeleteField(FieldSettingsItemViewModel field)
        {
            // Read-only and placeholder rows are left in place even if the command is invoked with
            // them.
            if ((object)field != null && !field.IsReadOnly && !field.IsPlaceholder)
            {
                Fields.Remove(field);
                // Removing a row can clear duplicate-name errors on the rows that remain, so they
                // are rechecked before syncing.
                foreach (var other in Fields.Where(f => !f.IsPlaceholder && !f.IsReadOnly))
                {
                    other.RevalidateName();
                }
                SyncContextNewFields();
            }
        }

        private void SyncContextNewFields()
        {
            // Without a context, nothing is synced, and the fields stay only in this view model.
            if (_context == null) return;

            if (_context.NewFields == null)
            {
                _context.NewFields = new List<DescriptiveField>();
            }
            else
            {
                // An existing list is cleared and refilled in place rather than replaced, so the
                // context keeps the same list object.
                _context.NewFields.Clear();
            }

            var newDescriptiveFields = GetNewFields();
            foreach (var field in newDescriptiveFields)
            {
                _context.NewFields.Add(field);
            }
        }

        private bool CanDeleteField(FieldSettingsItemViewModel field)
        {
            return (object)field != null && field.CanDelete;
        }
    }

    public class FieldTypeViewModel
    {
        public FieldTypeViewModel(FieldType fieldType)
        {
            FieldType = fieldType;
            DisplayName = GetDisplayName(fieldType);
        }

        public FieldType FieldType { get; }
        public string DisplayName { get; }

        /// <summary>
        /// Each listed type maps to the converter's description of that type; any other value,
        /// including None, yields an empty string.
        /// </summary>
        private string GetDisplayName(FieldType fieldType)
        {
            switch (fieldType)
            {
                case FieldType.Integer:
                    return TerminologyFieldsConverter.GetDescription(FieldType.Integer);
                case FieldType.PickList:
                    return TerminologyFieldsConverter.GetDescription(FieldType.PickList);
                case FieldType.MultilineText:
                    return TerminologyFieldsConverter.GetDescription(FieldType.MultilineText);
                case FieldType.Text:
                    return TerminologyFieldsConverter.GetDescription(FieldType.Text);
                case FieldType.Confirmation:
                    return TerminologyFieldsConverter.GetDescription(FieldType.Confirmation);
                case FieldType.Date:
                    return TerminologyFieldsConverter.GetDescription(FieldType.Date);
                default:
                    return string.Empty;
            }
        }
    }
}
