using System;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.Model;

namespace DorneRix.Provider.TranslationProvider.ViewModel
{
    /// <summary>
    /// View model for a single credential field row in the provider settings UI.
    /// Wraps an <see cref="AuthCredentialField"/> descriptor together with a
    /// user-editable value string.
    /// </summary>
    public class CredentialFieldRowViewModel : BaseModel
    {
        private string _value;

        public CredentialFieldRowViewModel(AuthCredentialField field, object initialValue)
        {
            Field = field ?? throw new ArgumentNullException(nameof(field));

            Name = field.Name ?? string.Empty;
            // Falls back to Name when the display name is blank or whitespace, so the label shows
            // something unless Name is also empty.
            DisplayName = string.IsNullOrWhiteSpace(field.DisplayName) ? Name : field.DisplayName;
            Description = field.Description;
            IsSecret = field.IsSecret;
            IsRequired = field.IsRequired;

            // Non-string initial values are stored through ToString; a null value becomes an empty
            // string.
            _value = initialValue?.ToString() ?? string.Empty;
        }

        public AuthCredentialField Field { get; }

        public string Name { get; }

        public string DisplayName { get; }

        public string Description { get; }

        public bool IsSecret { get; }

        public bool IsNotSecret => !IsSecret;

        public bool IsRequired { get; }

        public string Value
        {
            get => _value;
            set
            {
                if (string.Equals(_value, value, StringComparison.Ordinal)) return;
                _value = value ?? string.Empty;
                OnPropertyChanged(nameof(Value));
                // HasValue and IsMissingRequiredValue derive from _value and have no setter, so
                // they are raised here for bindings to refresh.
                OnPropertyChanged(nameof(HasValue));
                OnPropertyChanged(nameof(IsMissingRequiredValue));
            }
        }

        /// <summary>
        /// Whitespace-only input counts as no value, so "  " in a required field makes
        /// IsMissingRequiredValue true.
        /// </summary>
        public bool HasValue => !string.IsNullOrWhiteSpace(_value);

        public bool IsMissingRequiredValue => IsRequired && !HasValue;
    }
}
