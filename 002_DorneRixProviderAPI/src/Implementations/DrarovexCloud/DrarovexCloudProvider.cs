/*
 * Sends one translation request to Drarovex Cloud and turns the reply into an AIResponse.
 * TranslateAsync derives settings from Config on each call and requires a tenant ID. It then picks
 * an engine mapping for the language pair, gets a bearer credential and builds the JSON body with
 * DrarovexCloudRequestBuilder. It posts that body with headers set on the request, and passes a
 * successful reply to DrarovexCloudResponseParser. The HttpClient is kept across calls, and
 * Dispose disposes it only when this instance created it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;
using NLog;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud
{
    /// <summary>
    /// Virtual Translator provider over Drarovex Cloud Translation Service.
    /// </summary>
    public class DrarovexCloudProvider : IAIProvider, IDisposable
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly HttpClient _http;
        /// <summary>
        /// True only when the public constructor created the client, so Dispose leaves an injected
        /// client open for its owner.
        /// </summary>
        private readonly bool _ownsHttp;

        public DrarovexCloudProvider(ProviderDescriptor descriptor, ProviderConfig config)
            : this(descriptor, config, new HttpClient { Timeout = TimeSpan.FromSeconds(100.0) }, ownsHttp: true)
        {
        }

        /// <summary>
        /// Lets a caller supply its own HttpClient and say whether this provider owns it; each
        /// argument is checked for null before its field is set.
        /// </summary>
        internal DrarovexCloudProvider(ProviderDescriptor descriptor, ProviderConfig config,
                                     HttpClient http, bool ownsHttp)
        {
            Descriptor = descriptor ?? throw new ArgumentNullException(nameof(descriptor));
            Config = config ?? throw new ArgumentNullException(nameof(config));
            _http = http ?? throw new ArgumentNullException(nameof(http));
            _ownsHttp = ownsHttp;
        }

        public ProviderDescriptor Descriptor { get; }

        public ProviderConfig Config { get; }

        /// <summary>
        /// Does no cache lookup and always returns null, so every request has to go through
        /// TranslateAsync.
        /// </summary>
        public AIResponse GetCacheItem(TranslateRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            return null;
        }

        public async Task<AIResponse> TranslateAsync(TranslateRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            // Settings are derived from Config on every call rather than cached in a field.
            var cfg = DrarovexCloudConfig.From(Config);

            if (string.IsNullOrWhiteSpace(cfg.TenantId))
                throw new InvalidOperationException("Drarovex Cloud tenant ID is not configured.");

            // A null mapping is allowed: no mappings, a blank language, or no exact or primary-tag
            // match. The profile ID then goes in as null, the builder leaves translationProfileId
            // out, and the metadata records the enterprise default. For example, en-US to bg-BG
            // matches a mapping configured as en to bg through the primary-tag step.
            var mapping = DrarovexCloudEngineMap.Resolve(
                cfg.EngineMappings, request.SourceLanguage, request.TargetLanguage);

            // Bearer credential.
            string bearer = DrarovexCloudToken.Resolve(cfg, DateTimeOffset.UtcNow);

            // Merges system and user instructions into one customInstructions value; blank parts
            // drop out, and a null result means the field is omitted.
            var custom = ComposeCustomInstructions(request.SystemInstructions, request.UserInstructions);
            var outputSchema = request.OutputContract?.OutputSchema?.JsonSchema;
            // With no output contract the mode defaults to Translate, which the builder still
            // writes out explicitly.
            var requestMode = request.OutputContract?.Mode ?? TranslationRequestMode.Translate;

            string body = DrarovexCloudRequestBuilder.BuildTranslateBody(
                request.SourceLanguage, request.TargetLanguage, request.SourceContent,
                mapping?.TranslationProfileId, custom, outputSchema, requestMode);

            // resources=true for translate.
            string url = cfg.Endpoints.TranslateUrl(includeTranslationResources: true);

            // Request-scoped so the credential can be attached without mutating any shared
            // DefaultRequestHeaders (the HttpClient is shared / potentially re-entrant).
            using (var httpRequest = new HttpRequestMessage(HttpMethod.Post, url))
            {
                // TryAddWithoutValidation stores the header value as given, without parsing it
                // first.
                httpRequest.Headers.TryAddWithoutValidation("Authorization", "Bearer " + bearer);
                httpRequest.Headers.TryAddWithoutValidation("X-LC-Tenant", cfg.TenantId);
                httpRequest.Content = new StringContent(body, Encoding.UTF8, "application/json");

                using (var response = await _http.SendAsync(httpRequest, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read before the status check so that error replies can be logged
                    // and included in the exception text.
                    string responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Any non-success status throws after logging at most the first 1000
                    // characters of the body; failures never produce an AIResponse.
                    if (!response.IsSuccessStatusCode)
                    {
                        Logger.Warn("Drarovex Cloud translate failed ({0}): {1}",
                            (int)response.StatusCode, Truncate(responseContent));
                        throw new InvalidOperationException(
                            $"Drarovex Cloud translation failed ({(int)response.StatusCode}). {Truncate(responseContent)}");
                    }

                    var parsed = DrarovexCloudResponseParser.Parse(responseContent);

                    // A missing translation becomes an empty string, so Translations always holds
                    // exactly one entry, and FinishReason is fixed to "stop".
                    var aiResponse = new AIResponse
                    {
                        Translations = new List<string> { parsed.Translation ?? String.Empty },
                        FinishReason = "stop",
                        TranslationResources = parsed.Resources,
                        Metadata = new Dictionary<string, object>
                        {
                            ["engineId"] = mapping?.EngineId ?? String.Empty,
                            ["translationProfileId"] = mapping?.TranslationProfileId ?? "(enterprise default)",
                        }
                    };

                    return aiResponse;
                }
            } // using (httpRequest)
        }

        public void Dispose()
        {
            if (_ownsHttp) _http?.Dispose();
        }

        /// <summary>
        /// Joins the trimmed system and user text with a blank line between them, so " Be brief"
        /// and "Formal tone" give "Be brief\n\nFormal tone". Returns null when both are blank.
        /// </summary>
        private static string ComposeCustomInstructions(string system, string user)
        {
            bool sys = !string.IsNullOrWhiteSpace(system);
            bool usr = !string.IsNullOrWhiteSpace(user);
            if (sys && usr) return system.Trim() + "\n\n" + user.Trim();
            if (sys) return system.Trim();
            if (usr) return user.Trim();
            return null;
        }

        /// <summary>
        /// Caps text at 1000 characters plus "..." for logs and messages, so a 1500-character body
        /// yields its first 1000 characters and the ellipsis. Null or empty input yields an empty
        /// string.
        /// </summary>
        private static string Truncate(string s)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            return s.Length <= 1000 ? s : s.Substring(0, 1000) + "...";
        }
    }
}
