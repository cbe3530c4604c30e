/*
 * Turns a translation request into a chat call through an IChatClient that a subclass builds, and
 * caches the answers. TranslateAsync computes a SHA-256 key from the provider, configuration and
 * request, and returns a cached answer when one exists. Otherwise it sends an optional system
 * message and one user message, asks for JSON or a JSON schema when the output contract wants
 * JSON, and disposes the client after the call. Non-empty answers are stored under the same key.
 * GetCacheItem performs only the lookup, and subclasses add their own options through
 * BuildChatOptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Implementations;
using Microsoft.Extensions.AI;
using Newtonsoft.Json;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// A provider over an <see cref="IChatClient"/>: sends the system instructions and the user
    /// message, asks for the output contract's JSON schema, and keeps responses in the cache
    /// (when one is set) under a fingerprint of everything that shapes the answer.
    /// </summary>
    public abstract class ChatClientProviderBase : IAIProvider
    {
        /// <summary>
        /// Both arguments are required, since CacheKey and the response metadata read them.
        /// </summary>
        protected ChatClientProviderBase(ProviderDescriptor descriptor, ProviderConfig config)
        {
            Descriptor = descriptor ?? throw new ArgumentNullException(nameof(descriptor));
            Config = config ?? throw new ArgumentNullException(nameof(config));
        }

        public ProviderDescriptor Descriptor { get; }

        public ProviderConfig Config { get; }

        /// <summary>The response cache; null means every request goes to the service.</summary>
        public ITranslationCache Cache { get; set; }

        protected abstract IChatClient BuildChatClient();

        protected virtual ChatOptions BuildChatOptions(TranslateRequest request)
        {
            return new ChatOptions();
        }

        /// <summary>
        /// Checks the cache only and never calls the service; it returns null when there is no
        /// cache or no entry.
        /// </summary>
        public AIResponse GetCacheItem(TranslateRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            AIResponse cached = null;
            return Cache != null && Cache.TryGet(CacheKey(request), out cached) ? cached : null;
        }

        public async Task<AIResponse> TranslateAsync(TranslateRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            // The key is computed once and used for both the lookup and the final Set, so a stored
            // answer is found by the same request.
            string key = CacheKey(request);
            if (Cache != null && Cache.TryGet(key, out var cached))
            {
                return cached;
            }

            var messages = new List<ChatMessage>();
            // The system message is sent only when the instructions contain more than whitespace.
            if (!string.IsNullOrWhiteSpace(request.SystemInstructions))
            {
                messages.Add(new ChatMessage(ChatRole.System, request.SystemInstructions));
            }
            // The user message is the user instructions, otherwise the source content, otherwise
            // an empty string.
            messages.Add(new ChatMessage(ChatRole.User,
                !string.IsNullOrWhiteSpace(request.UserInstructions) ? request.UserInstructions : request.SourceContent ?? string.Empty));

            // A null result from an override falls back to default options.
            ChatOptions options = BuildChatOptions(request) ?? new ChatOptions();
            if (request.OutputContract?.OutputFormat == OutputFormat.Json)
            {
                var schema = request.OutputContract.OutputSchema;
                // Without a schema the service is asked only for JSON; with one, the schema text
                // is parsed (invalid JSON throws) and the root is cloned so it stays valid apart
                // from the parsed document.
                options.ResponseFormat = string.IsNullOrWhiteSpace(schema?.JsonSchema)
                    ? ChatResponseFormat.Json
                    : ChatResponseFormat.ForJsonSchema(JsonDocument.Parse(schema.JsonSchema).RootElement.Clone(), schema.Name, schema.Description);
            }

            ChatResponse chat;
            // A new client is built for each call and disposed in finally, even when the call
            // fails or is cancelled.
            IChatClient client = BuildChatClient();
            try
            {
                chat = await client.GetResponseAsync(messages, options, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                client.Dispose();
            }

            // The answer is kept as a single translation; the model falls back to the configured
            // one when the service does not report one, and the token counts may be null.
            var response = new AIResponse
            {
                Translations = new List<string> { ResponseText.StripCodeFences(chat.Text) },
                FinishReason = chat.FinishReason?.Value,
                Metadata = new Dictionary<string, object>
                {
                    ["model"] = chat.ModelId ?? Config.Model,
                    ["inputTokens"] = chat.Usage?.InputTokenCount,
                    ["outputTokens"] = chat.Usage?.OutputTokenCount
                }
            };

            // Empty answers are not cached, so the next identical request calls the service again.
            if (Cache != null && !string.IsNullOrEmpty(response.Translations[0]))
            {
                Cache.Set(key, response);
            }
            return response;
        }

        public virtual void Dispose()
        {
        }

        /// <summary>Copies every pair of <paramref name="source"/> into <paramref name="target"/>, the later value winning.</summary>
        protected static void CopyAllExtras(IReadOnlyDictionary<string, object> source, AdditionalPropertiesDictionary target)
        {
            // A null source or target makes this a no-op.
            if (source == null || target == null) return;
            foreach (var pair in source)
            {
                target[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Reads <paramref name="key"/> (any case) as a number: numeric values, and text in the
        /// invariant culture. False when absent or not a number.
        /// </summary>
        protected static bool TryGetNumeric(IReadOnlyDictionary<string, object> values, string key, out double value)
        {
            value = 0;
            if (values == null) return false;
            // An exact key is tried first, then the first key equal to it when case is ignored;
            // when neither exists the default pair gives null, and the method returns false.
            object raw = values.TryGetValue(key, out var exact)
                ? exact
                : values.FirstOrDefault(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase)).Value;
            switch (raw)
            {
                case null:
                // Booleans are rejected even though they are IConvertible and would otherwise
                // convert to 1 or 0.
                case bool _:
                    return false;
                case string text:
                    // Text is parsed in the invariant culture, so "0.7" gives 0.7 while "0,7"
                    // fails.
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                case IConvertible convertible:
                    try
                    {
                        // An int 5 gives 5.0; a value that cannot convert, such as a DateTime,
                        // throws one of the caught exceptions and returns false.
                        value = convertible.ToDouble(CultureInfo.InvariantCulture);
                        return true;
                    }
                    catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                    {
                        return false;
                    }
                default:
                    // Any other type is turned into invariant text and then parsed.
                    return double.TryParse(Convert.ToString(raw, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            }
        }

        /// <summary>SHA-256 (hex) of the provider, endpoint, model, parameters and the whole request.</summary>
        protected string CacheKey(TranslateRequest request)
        {
            // Every member is serialized into the hashed JSON, so a change to any of them, down to
            // one parameter value, gives a different key.
            var fingerprint = new
            {
                Descriptor.Id,
                Config.BaseUrl,
                Config.Deployment,
                Config.Model,
                Parameters = Sorted(Config.ParameterValues),
                Extras = Sorted(request.ExtraParameters),
                request.SourceLanguage,
                request.TargetLanguage,
                request.SourceContent,
                request.SystemInstructions,
                request.UserInstructions,
                request.OutputContract?.OutputFormat,
                request.OutputContract?.Mode,
                request.OutputContract?.OutputSchema?.JsonSchema
            };
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(fingerprint)));
                // The hash is written as 64 lowercase hex characters.
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// Sorting by ordinal key makes the serialized JSON independent of dictionary order, so {
        /// b, a } and { a, b } give the same key; null stays null.
        /// </summary>
        private static SortedDictionary<string, object> Sorted(IReadOnlyDictionary<string, object> values)
        {
            return values == null ? null : new SortedDictionary<string, object>(values.ToDictionary(p => p.Key, p => p.Value), StringComparer.Ordinal);
        }
    }
}
