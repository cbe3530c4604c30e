using System;
using System.Collections.ObjectModel;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.Model;

namespace DorneRix.Provider.TranslationProvider.ViewModel.Editor
{
    /// <summary>
    /// Drives one <see cref="AuthScheme"/> section in the editor. `Kind` decides which
    /// default sub-fields don't apply (e.g. <c>HeaderValuePrefix</c> is ApiKeyHeader-only,
    /// <c>AadScope</c> is Aad-only). Setting `Kind` swaps the prefix default to match the new
    /// kind as long as the user hasn't typed their own value — sensible defaults get out of
    /// the user's way until they actively change them.
    /// </summary>
    public class AuthSchemeEditorViewModel : BaseModel
    {
        /// <summary>
        /// Starts as BearerApiKey while the prefix starts null, so a change of kind leaves a null
        /// prefix as it is: null never matches any kind's default.
        /// </summary>
        private AuthScheme _kind = AuthScheme.BearerApiKey;
        private string _displayName;
        private string _headerName;
        private string _headerValuePrefix;
        private string _aadScope;
        private bool _isDefault;

        /// <summary>
        /// CredentialFields is get-only and created once here, so bindings to it stay valid; edit
        /// the collection in place rather than replacing it.
        /// </summary>
        public AuthSchemeEditorViewModel()
        {
            CredentialFields = new ObservableCollection<CredentialFieldEditorRow>();
        }

        /// <summary>The auth mechanism. Driven by the per-scheme "Kind:" dropdown.</summary>
        public AuthScheme Kind
        {
            get => _kind;
            set
            {
                // Re-selecting the same kind returns early, so no derived notifications fire and
                // the prefix is left alone.
                if (_kind == value) return;

                // The old kind is kept because the prefix check below compares against the
                // previous kind's default, not the new one.
                AuthScheme previous = _kind;
                _kind = value;

                // If the user is sitting on the kind's canonical prefix (the default that came
                // with the previous kind), they probably just switched kinds via the dropdown
                // and we should follow along with the new kind's default. If they typed
                // something else, keep their value.
                if (string.Equals(_headerValuePrefix, DefaultPrefixFor(previous), StringComparison.Ordinal))
                {
                    // Example: BearerApiKey to ApiKeyHeader with prefix "Bearer " gives an empty
                    // prefix, but "Token " or "bearer " (the match is ordinal) stays as typed.
                    _headerValuePrefix = DefaultPrefixFor(_kind);
                    // The field is written directly, bypassing the setter, so the notification has
                    // to be raised here.
                    OnPropertyChanged(nameof(HeaderValuePrefix));
                }

                // Every property below reads _kind. A new kind-dependent property needs its own
                // notification here, or its binding stays stale after a kind change.
                OnPropertyChanged(nameof(Kind));
                OnPropertyChanged(nameof(IsApiKeyHeader));
                OnPropertyChanged(nameof(IsAzureActiveDirectory));
                OnPropertyChanged(nameof(IsHeaderValuePrefixApplicable));
                OnPropertyChanged(nameof(HeaderValuePrefixHint));
                OnPropertyChanged(nameof(KindLabel));
                OnPropertyChanged(nameof(SummaryLabel));
            }
        }

        /// <summary>
        /// The canonical `HeaderValuePrefix` for a given kind.
        /// </summary>
        public static string DefaultPrefixFor(AuthScheme kind) => kind switch
        {
            AuthScheme.BearerApiKey => "Bearer ",
            _ => string.Empty
        };

        /// <summary>Human-readable kind label, used in the ToggleButton's content line.</summary>
        public string KindLabel => Kind switch
        {
            AuthScheme.BearerApiKey => "API key (Bearer)",
            AuthScheme.ApiKeyHeader => "API key (header)",
            AuthScheme.AzureActiveDirectory => "Azure Active Directory",
            _ => Kind.ToString()
        };

        /// <summary>
        /// One-line label combining display name and kind, used in the collapsed ToggleButton.
        /// </summary>
        public string SummaryLabel
        {
            get
            {
                // A whitespace-only display name counts as absent and falls back to the kind
                // label.
                if (!string.IsNullOrWhiteSpace(DisplayName))
                    return DisplayName;
                return KindLabel;
            }
        }

        /// <summary>Provider-supplied display name; falls back to <see cref="KindLabel"/>.</summary>
        public string DisplayName
        {
            get => _displayName;
            set
            {
                if (_displayName == value) return;
                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
                // SummaryLabel is derived from DisplayName, so it is re-announced with it.
                OnPropertyChanged(nameof(SummaryLabel));
            }
        }

        /// <summary>HTTP header name.</summary>
        public string HeaderName
        {
            get => _headerName;
            set
            {
                if (_headerName == value) return;
                _headerName = value;
                OnPropertyChanged(nameof(HeaderName));
            }
        }

        /// <summary>
        /// Prefix prepended to the secret when emitting the header value. Empty means "no prefix".
        /// </summary>
        public string HeaderValuePrefix
        {
            get => _headerValuePrefix;
            set
            {
                if (_headerValuePrefix == value) return;
                _headerValuePrefix = value;
                OnPropertyChanged(nameof(HeaderValuePrefix));
            }
        }

        /// <summary>Azure resource scope (e.g. `https://cognitiveservices.azure.com/.default`). AAD-only.</summary>
        public string AadScope
        {
            get => _aadScope;
            set
            {
                if (_aadScope == value) return;
                _aadScope = value;
                OnPropertyChanged(nameof(AadScope));
            }
        }

        /// <summary>
        /// If `true`, this scheme is the default for the connection.
        /// </summary>
        public bool IsDefault
        {
            get => _isDefault;
            set
            {
                if (_isDefault == value) return;
                _isDefault = value;
                OnPropertyChanged(nameof(IsDefault));
            }
        }

        /// <summary>
        /// Per-scheme credential field declarations (slot names, display labels, secret-vs-public,
        /// required flag). Surfaced in the editor as repeatable rows.
        /// </summary>
        public ObservableCollection<CredentialFieldEditorRow> CredentialFields { get; }

        /// <summary>`true` if this scheme is an API-key-in-header. Drives UI visibility for HeaderValuePrefix.</summary>
        public bool IsApiKeyHeader => _kind == AuthScheme.ApiKeyHeader;

        /// <summary>`true` if this scheme is AAD. Drives UI visibility for AadScope.</summary>
        public bool IsAzureActiveDirectory => _kind == AuthScheme.AzureActiveDirectory;

        /// <summary>
        /// `true` for kinds where prefixing the header value applies (everything but AAD).
        /// </summary>
        public bool IsHeaderValuePrefixApplicable => _kind != AuthScheme.AzureActiveDirectory;

        /// <summary>Tooltip / inline-hint text for the prefix field, kind-dependent.</summary>
        public string HeaderValuePrefixHint => Kind switch
        {
            AuthScheme.BearerApiKey =>
                "Sent before the API key (e.g. \"Bearer eyJ…\"). " +
                "Leave \"Bearer \" unless your provider expects a different scheme.",
            AuthScheme.ApiKeyHeader =>
                "Optional. Most providers send the raw key with no prefix; " +
                "clear this field unless your provider needs one.",
            _ => string.Empty
        };
    }

    /// <summary>
    /// One repeatable row in the per-scheme credential-fields list. Editor-side VM so
    /// mutations during editing don't poke the model directly.
    /// </summary>
    public class CredentialFieldEditorRow : BaseModel
    {
        /// <summary>
        /// Plain notifying fields with no derived properties, so each setter raises only its own
        /// name.
        /// </summary>
        private string _name;
        private string _displayName;
        private string _description;
        private bool _isSecret;
        private bool _isRequired;

        /// <summary>Slot name.</summary>
        public string Name
        {
            get => _name;
            set { if (_name == value) return; _name = value; OnPropertyChanged(nameof(Name)); }
        }

        public string DisplayName
        {
            get => _displayName;
            set { if (_displayName == value) return; _displayName = value; OnPropertyChanged(nameof(DisplayName)); }
        }

        public string Description
        {
            get => _description;
            set { if (_description == value) return; _description = value; OnPropertyChanged(nameof(Description)); }
        }

        public bool IsSecret
        {
            get => _isSecret;
            set { if (_isSecret == value) return; _isSecret = value; OnPropertyChanged(nameof(IsSecret)); }
        }

        public bool IsRequired
        {
            get => _isRequired;
            set { if (_isRequired == value) return; _isRequired = value; OnPropertyChanged(nameof(IsRequired)); }
        }
    }
}
