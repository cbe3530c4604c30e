using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>One way a provider accepts credentials, and the credential fields it needs.</summary>
    public class AuthSchemeDescriptor
    {
        public AuthScheme Kind { get; set; }

        public string DisplayName { get; set; }

        /// <summary>The header that carries the key (ApiKeyHeader).</summary>
        public string HeaderName { get; set; }

        /// <summary>Text sent before the key; null means the kind's default.</summary>
        public string HeaderValuePrefix { get; set; }

        /// <summary>The token scope (AzureActiveDirectory).</summary>
        public string AadScope { get; set; }

        public IReadOnlyList<AuthCredentialField> CredentialFields { get; set; } = new List<AuthCredentialField>();

        /// <summary>The prefix in force: the declared one, else "Bearer " for a bearer key and none otherwise.</summary>
        public string EffectiveHeaderValuePrefix =>
            HeaderValuePrefix ?? (Kind == AuthScheme.BearerApiKey ? "Bearer " : string.Empty);
    }
}
