/*
 * Adapts a configured provider to the Microsoft.Extensions.AI IChatClient abstraction by
 * overriding the base class's client and options hooks. The Transport value on the descriptor
 * picks between an Azure OpenAI client (Azure AD service-principal or API-key auth) and a standard
 * OpenAI client whose endpoint may point at any compatible server. Per-request ChatOptions combine
 * the request's tools, typed sampling settings read from the configured parameter values, and the
 * remaining configured and request extras placed in AdditionalProperties.
 */
using System;
using System.Collections.Generic;

using Azure.AI.OpenAI;
using Azure.Identity;

using DorneRix.Provider.API.Abstractions;

using Microsoft.Extensions.AI;

using OpenAI;
using System.ClientModel;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// Normalises OpenAI to the shared <see cref="IChatClient"/> abstractions.
    /// </summary>
    public class OpenAIChatProvider : ChatClientProviderBase
    {
        /// <summary>
        /// Initialises the provider adapter.
        /// </summary>
        /// <param name="descriptor">The descriptor data.</param>
        /// <param name="config">The provider configuration.</param>
        public OpenAIChatProvider(
            ProviderDescriptor descriptor,
            ProviderConfig config)
            : base(descriptor, config)
        {
        }

        /// <inheritdoc />
        protected override IChatClient BuildChatClient()
        {
            // A non-empty Config.BaseUrl wins over the descriptor default; the default may itself
            // be empty, which the Azure branch rejects below.
            var endpoint = !string.IsNullOrEmpty(Config.BaseUrl) ? Config.BaseUrl : Descriptor.DefaultBaseUrl;

            if (Descriptor.Transport == Transport.AzureOpenAI)
            {
                if (string.IsNullOrEmpty(endpoint))
                {
                    throw new InvalidOperationException("Azure OpenAI requires a base URL/resource endpoint.");
                }

                // Azure addresses a deployment by name, so a blank Deployment falls back to the
                // model name: Model "gpt-4o" with no Deployment targets a deployment named
                // "gpt-4o".
                var deployment = !string.IsNullOrEmpty(Config.Deployment) ? Config.Deployment : Config.Model;

                AzureOpenAIClient azureClient;

                switch (Config.AuthScheme)
                {
                    // All three values must be non-blank in Config.ExtraParameters;
                    // GetRequiredExtraParameter throws on the first missing one before any client
                    // is built.
                    case AuthScheme.AzureActiveDirectory:
                        azureClient = new AzureOpenAIClient(
                            new Uri(endpoint),
                            new ClientSecretCredential(
                                GetRequiredExtraParameter(Config, "tenant_id"),
                                GetRequiredExtraParameter(Config, "client_id"),
                                GetRequiredExtraParameter(Config, "client_secret")));
                        break;
                    case AuthScheme.ApiKeyHeader:
                    // Every scheme other than AzureActiveDirectory uses key auth here, and a blank
                    // key is rejected instead of replaced as the non-Azure path does.
                    default:
                        var apiKey = Config.Credentials ?? string.Empty;
                        if (string.IsNullOrWhiteSpace(apiKey))
                        {
                            throw new InvalidOperationException("Azure OpenAI API key authentication requires an API key.");
                        }

                        azureClient = new AzureOpenAIClient(
                            new Uri(endpoint),
                            new ApiKeyCredential(apiKey));
                        break;
                }

                return azureClient.GetChatClient(deployment).AsIChatClient();
            }

            // The non-Azure path uses the same fallback but accepts an empty result.
            var baseUrl = !string.IsNullOrEmpty(Config.BaseUrl) ? Config.BaseUrl : Descriptor.DefaultBaseUrl;

            var options = new OpenAIClientOptions();
                
            // With no URL configured, Endpoint stays at the OpenAI library's default.
            if (!string.IsNullOrEmpty(baseUrl))
            {
                options.Endpoint = new Uri(baseUrl);
            }

            // CoerceCredentials swaps a blank key for a fixed value so the client can be
            // constructed.
            var credentials = new ApiKeyCredential(CoerceCredentials(Config.Credentials));

            var client = new OpenAIClient(credentials, options);

            return client
                .GetChatClient(Config.Model)
                .AsIChatClient();
        }

        /// <inheritdoc />
        protected override ChatOptions BuildChatOptions(TranslateRequest request)
        {
            var options = new ChatOptions();

            // Tools stay null for a null or empty list; the list is copied, so later changes to
            // request.Tools do not reach these options.
            if (request.Tools is { Count: > 0 })
            {
                options.Tools = new List<AITool>(request.Tools);
            }

            ApplySamplingParameters(options, Config.ParameterValues);

            // Created only when absent, so both copy steps below write into one dictionary.
            options.AdditionalProperties ??= new AdditionalPropertiesDictionary();

            // Configured extras are copied first and request extras second; sampling keys are
            // filtered only from the configured set.
            CopyNonSamplingExtras(Config.ParameterValues, options.AdditionalProperties);
            CopyAllExtras(request.ExtraParameters, options.AdditionalProperties);

            return options;
        }

        /// <summary>
        /// Ensures credentials are never null so the OpenAI client can be constructed without errors.
        /// Some self-hosted/local servers (Ollama, LM Studio, llamacpp) do not require authentication;
        /// this provides a harmless placeholder key for them.
        /// </summary>
        /// <param name="credentials">The credentials supplied in configuration.</param>
        /// <returns>The supplied credentials or a placeholder when credentials are absent.</returns>
        private static string CoerceCredentials(string? credentials)
        {
            return string.IsNullOrWhiteSpace(credentials) ? "default-key" : credentials;
        }

        /// <summary>
        /// Reads a required, non-blank extra parameter from the configuration.
        /// </summary>
        /// <param name="config">The provider configuration.</param>
        /// <param name="name">The parameter name.</param>
        /// <returns>The parameter value as text.</returns>
        private static string GetRequiredExtraParameter(ProviderConfig config, string name)
        {
            // Checks run in order: missing dictionary, missing key, null value, then blank text,
            // so a value whose ToString is whitespace also counts as missing.
            if (config.ExtraParameters == null || !config.ExtraParameters.TryGetValue(name, out var value) || value == null || string.IsNullOrWhiteSpace(value.ToString()))
            {
                throw new InvalidOperationException($"Missing required Azure OpenAI parameter: {name}");
            }

            // Non-string values are converted through ToString, so a Guid stored under client_id
            // becomes its text form.
            return value.ToString()!;
        }

        /// <summary>
        /// Provides numerical sampling settings through the typed <see cref="ChatOptions"/> surface.
        /// </summary>
        /// <param name="options">The options to augment.</param>
        /// <param name="values">The configured parameter values.</param>
        private static void ApplySamplingParameters(ChatOptions options, IReadOnlyDictionary<string, object>? values)
        {
            if (values == null)
            {
                return;
            }

            if (TryGetNumeric(values, "temperature", out var temperature))
            {
                options.Temperature = (float)temperature;
            }

            if (TryGetNumeric(values, "top_p", out var topP))
            {
                options.TopP = (float)topP;
            }

            // The value is rounded before the positivity check: 256.6 becomes 257 and is applied,
            // while 0.4 rounds to 0 and leaves MaxOutputTokens unset.
            if (TryGetNumeric(values, "max_tokens", out var maxTokens))
            {
                var tokens = (int)Math.Round(maxTokens);
                if (tokens > 0)
                {
                    options.MaxOutputTokens = tokens;
                }
            }

            if (TryGetNumeric(values, "presence_penalty", out var presencePenalty))
            {
                options.PresencePenalty = (float)presencePenalty;
            }

            if (TryGetNumeric(values, "frequency_penalty", out var frequencyPenalty))
            {
                options.FrequencyPenalty = (float)frequencyPenalty;
            }
        }

        /// <summary>
        /// Lists the keys that ApplySamplingParameters maps onto typed properties; matching ignores
        /// case, so "Temperature" is also excluded from the extras.
        /// </summary>
        private static readonly HashSet<string> StandardSamplingKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "temperature", "top_p", "max_tokens", "presence_penalty", "frequency_penalty"
        };

        /// <summary>
        /// Copies every configured entry except those five keys, so a listed key holding a
        /// non-numeric value is neither applied to a typed property nor passed on as an extra.
        /// </summary>
        private static void CopyNonSamplingExtras(IReadOnlyDictionary<string, object>? source, AdditionalPropertiesDictionary target)
        {
            if (source == null)
            {
                return;
            }

            foreach (var pair in source)
            {
                if (StandardSamplingKeys.Contains(pair.Key))
                {
                    continue;
                }

                target[pair.Key] = pair.Value;
            }
        }
    }
}
