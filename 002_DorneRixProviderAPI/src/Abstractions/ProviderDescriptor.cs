using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// What is known of a provider: how it is reached, where, how it authenticates and which
    /// request parameters its models take (the reasoning variant for reasoning models).
    /// </summary>
    public class ProviderDescriptor
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public Transport Transport { get; set; }

        public string DefaultBaseUrl { get; set; }

        /// <summary>Path of the model list under the base URL; null means "models".</summary>
        public string ModelsPath { get; set; }

        /// <summary>The default scheme's kind.</summary>
        public AuthScheme AuthScheme => DefaultAuth?.Kind ?? AuthScheme.BearerApiKey;

        public AuthSchemeDescriptor DefaultAuth { get; set; }

        public IReadOnlyList<AuthSchemeDescriptor> SupportedAuth { get; set; }

        public IReadOnlyList<ApiSurface> SupportedSurfaces { get; set; } = new List<ApiSurface> { ApiSurface.ChatCompletions };

        public IReadOnlyDictionary<string, ParameterCapability> SupportedParameters { get; set; }

        public IReadOnlyDictionary<string, ParameterCapability> ReasoningSupportedParameters { get; set; }
    }
}
