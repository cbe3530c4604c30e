/*
 * Defines the JSON shape of a provider document for Newtonsoft.Json, with each property bound to
 * its camelCase key through JsonProperty, and nested classes describing auth schemes, AAD options,
 * credential fields and model-detection rules. These classes hold data only; they do no
 * validation.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DorneRix.Provider.API.Configuration
{
    /// <summary>
    /// JSON document representation of a custom or built-in provider.
    /// </summary>
    public class CustomProviderFile
    {
        /// <summary>
        /// Any property whose key is missing from the JSON stays at its default: null for strings,
        /// lists and objects.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("defaultBaseUrl")]
        public string DefaultBaseUrl { get; set; }

        [JsonProperty("modelsPath")]
        public string ModelsPath { get; set; }

        /// <summary>
        /// Initialized to 1, so a document that omits "version" reads as version 1 rather than 0.
        /// </summary>
        [JsonProperty("version")]
        public int Version { get; set; } = 1;

        [JsonProperty("transport")]
        public string Transport { get; set; }

        [JsonProperty("authScheme")]
        public string AuthScheme { get; set; }

        /// <summary>
        /// None of these lists has an initializer, so each is null, not empty, when its key is
        /// absent, and callers must check for null before enumerating.
        /// </summary>
        [JsonProperty("supportedAuthSchemes")]
        public List<string> SupportedAuthSchemes { get; set; }

        [JsonProperty("auth")]
        public AuthSchemeFile Auth { get; set; }

        [JsonProperty("supportedAuth")]
        public List<AuthSchemeFile> SupportedAuth { get; set; }

        [JsonProperty("supportedSurfaces")]
        public List<string> SupportedSurfaces { get; set; }

        /// <summary>
        /// Kept as a raw JObject so that any sampling keys pass through unchanged, with no fixed
        /// schema.
        /// </summary>
        [JsonProperty("samplingParameters")]
        public JObject SamplingParameters { get; set; }

        [JsonProperty("reasoningSamplingParameters")]
        public JObject ReasoningSamplingParameters { get; set; }

        [JsonProperty("staticModels")]
        public List<string> StaticModels { get; set; }

        [JsonProperty("modelDetectionRules")]
        public ModelDetectionRules ModelDetectionRules { get; set; }
    }

    public class AuthSchemeFile
    {
        [JsonProperty("kind")]
        public string Kind { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("headerName")]
        public string HeaderName { get; set; }

        [JsonProperty("headerValuePrefix")]
        public string HeaderValuePrefix { get; set; }

        /// <summary>
        /// Null unless the JSON supplies an "aad" object.
        /// </summary>
        [JsonProperty("aad")]
        public AadOptionsFile Aad { get; set; }

        [JsonProperty("credentialFields")]
        public List<AuthCredentialFieldFile> CredentialFields { get; set; }
    }

    public class AadOptionsFile
    {
        [JsonProperty("scope")]
        public string Scope { get; set; }
    }

    public class AuthCredentialFieldFile
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("displayName")]
        public string DisplayName { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Both flags default to false when the JSON omits them.
        /// </summary>
        [JsonProperty("isSecret")]
        public bool IsSecret { get; set; }

        [JsonProperty("isRequired")]
        public bool IsRequired { get; set; }
    }

    public class ModelDetectionRules
    {
        /// <summary>
        /// The pattern strings are stored exactly as written; nothing here parses or matches them.
        /// </summary>
        [JsonProperty("reasoningPatterns")]
        public List<string> ReasoningPatterns { get; set; }

        [JsonProperty("nonReasoningPatterns")]
        public List<string> NonReasoningPatterns { get; set; }
    }
}
