using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Fields
{
    /// <summary>
    /// A row of the fields grid: a field of the termbase (read-only), a field added in this dialog,
    /// or the empty placeholder row that becomes a new field once a name is typed.
    /// </summary>
    public class FieldSettingsItemViewModel : ViewModelBase
    {
        private const int MaxNameLength = 50;
        private readonly FieldsSettingsViewModel _parent;

        public FieldSettingsItemViewModel(FieldsSettingsViewModel parent, bool isReadOnly)
        {
            _parent = parent;
            IsReadOnly = isReadOnly;
            FieldType = FieldType.Text;
        }

        public string Name
        {
            get => Get(() => Name);
            set => Set(() => Name, value);
        }

        public string Description
        {
            get => Get(() => Description);
            set => Set(() => Description, value);
        }

        public FieldType FieldType
        {
            get => Get(() => FieldType);
            set => Set(() => FieldType, value);
        }

        public List<string> PicklistValues { get; set; } = new List<string>();

        public bool IsPlaceholder
        {
            get => Get(() => IsPlaceholder);
            set
            {
                Set(() => IsPlaceholder, value);
                RaisePropertyChanged(nameof(CanDelete));
            }
        }

        /// <summary>
        /// The prompt text the placeholder row shows while it is empty.
        /// </summary>
        public string Placeholder
        {
            get => Get(() => Placeholder);
            set => Set(() => Placeholder, value);
        }

        public bool IsReadOnly { get; }

        public string ErrorMessage
        {
            get => Get(() => ErrorMessage);
            private set
            {
                Set(() => ErrorMessage, value);
                RaisePropertyChanged(nameof(HasErrors));
            }
        }

        public bool HasErrors => !string.IsNullOrEmpty(ErrorMessage);

        public bool CanDelete => !IsReadOnly && !IsPlaceholder;

        public static FieldSettingsItemViewModel FromDescriptiveField(DescriptiveField field, FieldsSettingsViewModel parent, bool isReadOnly)
        {
            return new FieldSettingsItemViewModel(parent, isReadOnly)
            {
                Name = field.Name,
                Description = field.Description,
                FieldType = field.Type,
                PicklistValues = field.PicklistValues?.ToList() ?? new List<string>()
            };
        }

        public DescriptiveField ToDescriptiveField()
        {
            return new DescriptiveField
            {
                Name = Name,
                Description = Description,
                Type = FieldType,
                PicklistValues = PicklistValues.ToList()
            };
        }

        /// <summary>
        /// The placeholder and the termbase's own fields are never in error; a new field needs a
        /// name, not too long and used by no other row.
        /// </summary>
        public void RevalidateName()
        {
            if (IsPlaceholder || IsReadOnly)
            {
                ErrorMessage = null;
            }
            else if (string.IsNullOrWhiteSpace(Name))
            {
                ErrorMessage = StringResources.TermbaseManager_FieldSettings_Error_FieldNameRequired;
            }
            else if (Name.Length > MaxNameLength)
            {
                ErrorMessage = StringResources.TermbaseManager_FieldSettings_Error_FieldNameTooLong;
            }
            else if (!_parent.IsUniqueFieldName(Name, this))
            {
                ErrorMessage = StringResources.TermbaseManager_FieldSettings_Error_FieldNameNotUnique;
            }
            else
            {
                ErrorMessage = null;
            }
        }
    }
}
