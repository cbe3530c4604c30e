/*
 * Builds the effective descriptor list on every read of All from the current ProviderExtensions
 * snapshot, so a new load or a Clear takes effect on the next call with nothing to invalidate.
 * Resolve goes through All, so a loaded descriptor shadows a compiled one with the same id. The
 * three factory methods and both parameter helpers build new objects on each call, so changing one
 * returned descriptor or dictionary leaves every other result untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Configuration;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// The provider descriptors in force: those the providers folder declares
    /// (<see cref="ProviderExtensions"/>), then the compiled ones (OpenAI, Azure OpenAI,
    /// Drarovex Cloud) whose id no file declares.
    /// </summary>
    public static class BuiltInDescriptors
    {
        public static IReadOnlyList<ProviderDescriptor> All
        {
            get
            {
                // Loaded descriptors come first, in their loaded order, so the FirstOrDefault in
                // Resolve finds a loaded entry before any compiled one with the same id.
                var list = new List<ProviderDescriptor>(ProviderExtensions.Descriptors);
                foreach (var compiled in new[] { CreateOpenAI(), CreateAzureOpenAI(), CreateDrarovexCloud() })
                {
                    // The id check ignores case, so a file declaring "OpenAI" replaces the
                    // compiled "openai". Only compiled entries are checked, so duplicates among
                    // the loaded descriptors themselves are kept as they are.
                    if (!list.Any(d => string.Equals(d.Id, compiled.Id, StringComparison.OrdinalIgnoreCase)))
                    {
                        list.Add(compiled);
                    }
                }
                // A new list is returned on each read, so every read of All constructs the three
                // compiled descriptors again.
                return list;
            }
        }

        /// <summary>The descriptor of this id (any case), or null.</summary>
        public static ProviderDescriptor Resolve(string id)
        {
            // Null, empty or whitespace ids give null without building the list. Other ids are
            // trimmed, so " Azure-OpenAI " matches "azure-openai".
            if (string.IsNullOrWhiteSpace(id)) return null;
            return All.FirstOrDefault(d => string.Equals(d.Id, id.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public static ProviderDescriptor CreateOpenAI()
        {
            // One scheme object serves both as the default and as the only supported entry.
            var bearer = new AuthSchemeDescriptor { Kind = AuthScheme.BearerApiKey, DisplayName = "API key" };
            return new ProviderDescriptor
            {
                Id = "openai",
                DisplayName = "OpenAI",
                Transport = Transport.Direct,
                DefaultBaseUrl = "https://api.openai.com/v1",
                ModelsPath = "models",
                DefaultAuth = bearer,
                SupportedAuth = new[] { bearer },
                SupportedParameters = SamplingParameters(),
                ReasoningSupportedParameters = ReasoningParameters()
            };
        }

        private static ProviderDescriptor CreateAzureOpenAI()
        {
            // The key scheme, which is the default, sends the key in an api-key header rather than
            // as a bearer token. The directory scheme also needs the three required credential
            // fields, with the client secret marked secret. Unlike OpenAI, no default base URL is
            // set here.
            var key = new AuthSchemeDescriptor { Kind = AuthScheme.ApiKeyHeader, DisplayName = "API key", HeaderName = "api-key" };
            var aad = new AuthSchemeDescriptor
            {
                Kind = AuthScheme.AzureActiveDirectory,
                DisplayName = "Azure Active Directory",
                AadScope = "https://cognitiveservices.azure.com/.default",
                CredentialFields = new[]
                {
                    new AuthCredentialField { Name = "tenant_id", DisplayName = "Tenant ID", IsRequired = true },
                    new AuthCredentialField { Name = "client_id", DisplayName = "Client ID", IsRequired = true },
                    new AuthCredentialField { Name = "client_secret", DisplayName = "Client secret", IsSecret = true, IsRequired = true }
                }
            };
            return new ProviderDescriptor
            {
                Id = "azure-openai",
                DisplayName = "Azure OpenAI",
                Transport = Transport.AzureOpenAI,
                DefaultAuth = key,
                SupportedAuth = new[] { key, aad },
                SupportedParameters = SamplingParameters(),
                ReasoningSupportedParameters = ReasoningParameters()
            };
        }

        private static ProviderDescriptor CreateDrarovexCloud()
        {
            // The bearer token is the signed-in session's; the endpoints follow drarovex.region.
            var session = new AuthSchemeDescriptor { Kind = AuthScheme.BearerApiKey, DisplayName = "Drarovex Cloud session" };
            // The parameter dictionary is empty and no reasoning parameters are set, so this
            // provider declares no tunable parameters.
            return new ProviderDescriptor
            {
                Id = "drarovex-cloud",
                DisplayName = "Drarovex Cloud",
                Transport = Transport.DrarovexCloud,
                DefaultAuth = session,
                SupportedAuth = new[] { session },
                SupportedParameters = new Dictionary<string, ParameterCapability>()
            };
        }

        /// <summary>
        /// Each call builds a new case-insensitive dictionary, so "Temperature" and "temperature"
        /// name the same entry. Ranges: temperature 0 to 2 with default 1, top_p 0 to 1, and both
        /// penalties -2 to 2 with default 0. max_tokens has only a lower bound of 1 and no default.
        /// </summary>
        private static Dictionary<string, ParameterCapability> SamplingParameters()
        {
            return new Dictionary<string, ParameterCapability>(StringComparer.OrdinalIgnoreCase)
            {
                ["temperature"] = new ParameterCapability { Type = "number", Minimum = 0, Maximum = 2, Default = 1.0 },
                ["top_p"] = new ParameterCapability { Type = "number", Minimum = 0, Maximum = 1, Default = 1.0 },
                ["max_tokens"] = new ParameterCapability { Type = "integer", Minimum = 1 },
                ["presence_penalty"] = new ParameterCapability { Type = "number", Minimum = -2, Maximum = 2, Default = 0.0 },
                ["frequency_penalty"] = new ParameterCapability { Type = "number", Minimum = -2, Maximum = 2, Default = 0.0 }
            };
        }

        /// <summary>Reasoning models take no sampling parameters.</summary>
        private static Dictionary<string, ParameterCapability> ReasoningParameters()
        {
            // Only max_tokens is kept, with the same lower bound of 1 as in the sampling set.
            return new Dictionary<string, ParameterCapability>(StringComparer.OrdinalIgnoreCase)
            {
                ["max_tokens"] = new ParameterCapability { Type = "integer", Minimum = 1 }
            };
        }
    }
}
