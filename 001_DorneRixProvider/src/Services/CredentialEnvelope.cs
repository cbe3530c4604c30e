using System.Collections.Generic;
using DorneRix.Provider.API.Models;
using Newtonsoft.Json;

namespace DorneRix.Provider.Services
{
    /// <summary>
    /// Packs/unpacks the credential block of a <see cref="ModelConnection"/> as one opaque
    /// string. Credentials are generic over whatever the connection's provider says it needs
    /// (built-from the descriptor's <c>AuthSchemeDescriptor.CredentialFields</c> when
    /// available, otherwise just <see cref="ModelConnection.ApiKey"/>) — so platforms like
    /// IBM watsonx can carry an API key + project id together without polluting the non-secret
    /// sections of the JSON file.
    /// </summary>
    public static class CredentialEnvelope
    {
        /// <summary>
        /// Pack writes this key first, so a declared secret field also named "apiKey" would
        /// overwrite the ApiKey value in the envelope.
        /// </summary>
        private const string ApiKeyKey = "apiKey";

        /// <summary>
        /// Builds the JSON envelope for the connection: <c>{ "apiKey": "...", "projectId": "..." }</c>.
        /// Fields with empty values are omitted.
        /// </summary>
        public static string Pack(ModelConnection connection)
        {
            if (connection == null) return string.Empty;

            // Ordinal keys, so "projectId" and "ProjectId" are kept as separate fields.
            var payload = new Dictionary<string, string>(System.StringComparer.Ordinal);

            if (!string.IsNullOrEmpty(connection.ApiKey))
            {
                payload[ApiKeyKey] = connection.ApiKey;
            }

            // Pull declared secret fields from the descriptor so we pack every credential the
            // provider asked for, not just the canonical apiKey.
            var auth = ResolveAuth(connection);
            if (auth?.CredentialFields != null && connection.ExtraParameters != null)
            {
                foreach (var field in auth.CredentialFields)
                {
                    // Only fields marked IsSecret are packed; non-secret credential fields stay in
                    // ExtraParameters.
                    if (field == null || !field.IsSecret || string.IsNullOrWhiteSpace(field.Name)) continue;
                    if (connection.ExtraParameters.TryGetValue(field.Name, out var value) &&
                        value != null &&
                        !string.IsNullOrEmpty(value.ToString()))
                    {
                        // Values are stored through ToString, so non-string parameters come back
                        // as strings after Apply.
                        payload[field.Name] = value.ToString();
                    }
                }
            }

            // With nothing to pack the result is an empty string, not "{}"; Apply treats an empty
            // envelope as a no-op.
            return payload.Count == 0 ? string.Empty : JsonConvert.SerializeObject(payload);
        }

        /// <summary>
        /// Restores the credential block from the envelope. The apiKey field is mapped to
        /// <see cref="ModelConnection.ApiKey"/>; every other field is written into
        /// <see cref="ModelConnection.ExtraParameters"/> under its declared (or original)
        /// key name.
        /// </summary>
        public static void Apply(ModelConnection connection, string envelope)
        {
            if (connection == null || string.IsNullOrEmpty(envelope)) return;

            System.Collections.Generic.Dictionary<string, string> decoded = null;

            // Cheaply sniff a JSON object — older entries may still hold a raw API key string,
            // which we keep readable for backward compatibility.
            try
            {
                // Only a leading '{' is tried as JSON. A value with leading whitespace, JSON that
                // fails to parse, or the JSON literal null all take the raw-key path.
                if (envelope.Length > 0 && envelope[0] == '{')
                {
                    decoded = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(envelope);
                }
            }
            catch
            {
                decoded = null;
            }

            if (decoded == null)
            {
                // Legacy: raw API key string.
                connection.ApiKey = envelope;
                return;
            }

            // An envelope without "apiKey" leaves the connection's existing ApiKey untouched.
            if (decoded.TryGetValue(ApiKeyKey, out var apiKey))
            {
                connection.ApiKey = apiKey;
            }

            var auth = ResolveAuth(connection);
            // Without a resolvable descriptor, only ApiKey is restored and every other envelope
            // field is dropped.
            if (auth?.CredentialFields == null) return;

            if (connection.ExtraParameters == null)
            {
                connection.ExtraParameters = new System.Collections.Generic.Dictionary<string, object>(System.StringComparer.Ordinal);
            }

            foreach (var field in auth.CredentialFields)
            {
                if (field == null || !field.IsSecret || string.IsNullOrWhiteSpace(field.Name)) continue;
                // Only names the descriptor currently declares as secret are copied back; other
                // envelope keys are ignored.
                if (decoded.TryGetValue(field.Name, out var value) && value != null)
                {
                    connection.ExtraParameters[field.Name] = value;
                }
            }
        }

        /// <summary>
        /// Removes secret values (mapped apiKey + every descriptor-declared secret field)
        /// from the connection in place. The non-secret form of the JSON file uses this so
        /// the DPAPI-encrypted blob is the single source of truth for credentials.
        /// </summary>
        public static void StripSecrets(ModelConnection connection)
        {
            if (connection == null) return;

            // ApiKey is cleared even when no descriptor resolves. The other secrets are removed
            // only when it does.
            connection.ApiKey = string.Empty;

            var auth = ResolveAuth(connection);
            if (auth?.CredentialFields == null || connection.ExtraParameters == null) return;

            foreach (var field in auth.CredentialFields)
            {
                if (field == null || !field.IsSecret || string.IsNullOrWhiteSpace(field.Name)) continue;
                connection.ExtraParameters.Remove(field.Name);
            }
        }

        /// <summary>
        /// Looks up the descriptor for the connection's provider id and returns the auth scheme
        /// the connection should use. Resolves descriptors declared in any *.json file
        /// registered via <see cref="API.Configuration.ProviderExtensions"/>.
        /// </summary>
        private static DorneRix.Provider.API.Abstractions.AuthSchemeDescriptor ResolveAuth(ModelConnection connection)
        {
            if (connection == null || string.IsNullOrWhiteSpace(connection.Provider)) return null;
            var descriptor = DorneRix.Provider.API.Implementations.BuiltInDescriptors.Resolve(connection.Provider);
            if (descriptor == null) return null;

            // If the connection asked for a specific scheme, prefer it; otherwise default.
            if (descriptor.SupportedAuth != null && connection.AuthScheme.HasValue)
            {
                foreach (var scheme in descriptor.SupportedAuth)
                {
                    if (scheme != null && scheme.Kind == connection.AuthScheme.Value)
                        return scheme;
                }
            }

            return descriptor.DefaultAuth;
        }
    }
}
