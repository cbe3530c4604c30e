using System;
using System.Collections.Generic;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// Maps a persisted <see cref="ModelConnection"/> to a runtime
    /// (<see cref="ProviderDescriptor"/>, <see cref="ProviderConfig"/>) pair for the generic
    /// <see cref="HttpProviderClient"/>.
    ///
    /// It routes every model operation through the catalog descriptors. The
    /// per-model package type is mapped to a descriptor id (see
    /// <see cref="NormalizeDescriptorId"/>), any unrecognised id falls back to the
    /// OpenAI descriptor (which still understands the historical "Azure OpenAI" display
    /// string through the azure-openai descriptor's transport).
    /// </summary>
    public static class ProviderConfigMapper
    {
        /// <summary>
        /// Throws only on a null connection; every other missing field falls back to a default or
        /// passes through as null.
        /// </summary>
        public static (ProviderDescriptor Descriptor, ProviderConfig Config) Map(ModelConnection connection)
        {
            if (connection == null) throw new ArgumentNullException(nameof(connection));

            // Unknown provider strings pass through unchanged, and ResolveDescriptor then falls
            // back to OpenAI when no built-in id matches exactly.
            var descriptorId = NormalizeDescriptorId(connection.Provider);
            var descriptor = ResolveDescriptor(descriptorId);

            string baseUrl;
            string? deployment;
            // Azure endpoints carry the deployment in the URL path, so they are split into host
            // and deployment; other transports use the endpoint as given.
            if (descriptor.Transport == Abstractions.Transport.AzureOpenAI)
            {
                (baseUrl, deployment) = ParseAzureEndpoint(connection.Endpoint);
            }
            else
            {
                baseUrl = connection.Endpoint!;
                deployment = null;
            }

            var parameterValues = new Dictionary<string, object?>(StringComparer.Ordinal);
            if (connection.ParameterValues != null)
            {
                foreach (var kvp in connection.ParameterValues)
                {
                    // Null values are dropped so an unset parameter is omitted from the request
                    // instead of sent as null.
                    if (kvp.Value == null) continue;
                    parameterValues[kvp.Key] = kvp.Value;
                }
            }

            // Extra parameters are user-supplied free-form request fields, not members of
            // the descriptor's SupportedParameters catalog. They always survive the
            // supported-parameters filter below intentionally.
            var extraParameters = new Dictionary<string, object?>(StringComparer.Ordinal);
            if (connection.ExtraParameters != null)
            {
                foreach (var kvp in connection.ExtraParameters)
                {
                    if (kvp.Value == null) continue;
                    extraParameters[kvp.Key] = kvp.Value;
                }
            }

            // The filter below runs on the null-stripped copy, so it never reintroduces dropped
            // keys.
            var config = new ProviderConfig
            {
                DescriptorId = descriptor.Id,
                // Plan-driven execution no longer maps connections to a single direct
                // surface — JSON-Schema requests resolve their surface per attempt from
                // the plan's provider list. PreferredSurface only serves the direct
                // InferAsync entry point and the "is this response shape valid?" checks
                // below, so the connection itself always prefers chat-completions.
                BaseUrl = baseUrl,
                PreferredSurface = ApiSurface.ChatCompletions,
                ModelsPath = connection.ModelsPath ?? descriptor.ModelsPath,
                // The persisted Credentials path covers every descriptor (including local ones,
                // where it doubles as an optional bearer for gateways like LM Studio).
                Credentials = connection.ApiKey,
                Model = connection.Model,
                Deployment = deployment,
                AuthScheme = connection.AuthScheme ?? descriptor.AuthScheme,
                IsReasoningModel = connection.IsReasoningModel,
                ParameterValues = FilterToSupportedParameters(descriptor, connection, parameterValues),
                ExtraParameters = extraParameters
            };

            return (descriptor, config);
        }

        /// <summary>
        /// Drop catalog parameter values the target model does not understand, so persisted
        /// connection values from a previously-different model can't leak temperature (or any
        /// other parameter) into the new model's request — e.g. o1/o3 reject every sampling
        /// parameter. The effective catalog follows the connection's resolved reasoning flag
        /// through the shared reasoning-variant resolver.
        /// </summary>
        private static Dictionary<string, object?> FilterToSupportedParameters(
            ProviderDescriptor descriptor,
            ModelConnection connection,
            Dictionary<string, object?> source)
        {
            var effective = ModelFamilyProfiles.ResolveSupportedParameters(
                descriptor,
                connection.Model,
                connection.IsReasoningModel);
            if (effective == null || effective.Count == 0)
            {
                // An empty catalog means "no restriction known", so every value passes unfiltered
                // instead of everything being removed.
                return source;
            }

            // Membership ignores case, but the output keeps the persisted key spelling and ordinal
            // comparer.
            var allowedKeys = new HashSet<string>(effective.Keys, StringComparer.OrdinalIgnoreCase);
            var filtered = new Dictionary<string, object?>(StringComparer.Ordinal);
            foreach (var kvp in source)
            {
                if (allowedKeys.Contains(kvp.Key))
                {
                    filtered[kvp.Key] = kvp.Value;
                }
            }

            return filtered;
        }

        private static string NormalizeDescriptorId(string? provider)
        {
            // A missing provider means OpenAI, matching the fallback for unknown ids.
            if (string.IsNullOrEmpty(provider))
            {
                return "openai";
            }

            // Persisted "OpenAI" (legacy display casing) and the SDK-style "Azure OpenAI"
            // string both map to a known descriptor; anything unknown defaults to OpenAI.
            if (string.Equals(provider, "OpenAI", StringComparison.OrdinalIgnoreCase))
            {
                return "openai";
            }

            // Any value starting with "Azure" maps to azure-openai, regardless of the rest of the
            // string.
            if (provider.StartsWith("Azure", StringComparison.OrdinalIgnoreCase))
            {
                return "azure-openai";
            }

            return provider;
        }

        private static ProviderDescriptor ResolveDescriptor(string id)
        {
            foreach (var descriptor in BuiltInDescriptors.All)
            {
                // Ordinal match: ids must already be in descriptor casing, which
                // NormalizeDescriptorId guarantees only for the openai and azure-openai cases.
                if (string.Equals(descriptor.Id, id, StringComparison.Ordinal))
                {
                    return descriptor;
                }
            }

            // A fresh OpenAI descriptor is built per call instead of reusing the catalog instance.
            return BuiltInDescriptors.CreateOpenAI();
        }

        private static (string endpoint, string? deployment) ParseAzureEndpoint(string? endpoint)
        {
            // Empty endpoints yield a null base URL despite the non-null signature.
            if (string.IsNullOrEmpty(endpoint)) return (null!, null);

            if (!Uri.TryCreate(endpoint, UriKind.Absolute, out var uri))
            {
                // Relative or malformed endpoints are passed through unchanged with no deployment.
                return (endpoint, null);
            }

            var baseUrl = uri.GetLeftPart(UriPartial.Authority);
            string? deployment = null;

            var parts = uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // Stops one short of the end so parts[i + 1] always exists; a trailing "deployments"
            // segment yields no deployment.
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (string.Equals(parts[i], "deployments", StringComparison.OrdinalIgnoreCase))
                {
                    deployment = parts[i + 1];
                    break;
                }
            }

            return (baseUrl, deployment);
        }
    }
}
