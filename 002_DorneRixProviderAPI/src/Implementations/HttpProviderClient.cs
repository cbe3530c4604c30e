/*
 * Adapts the chat-client base to the Anthropic Messages API. BuildChatOptions turns the
 * connection's parameter values into ChatOptions, and BuildChatClient returns a nested client that
 * keeps a reference to this provider and reads its Config, Descriptor, Auth and MessagesUrl on
 * each call. The nested client moves system messages into a top-level system field, posts JSON and
 * maps the reply's text blocks, model, stop reason and token counts back into a ChatResponse. Only
 * the non-streaming call is supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;
using Microsoft.Extensions.AI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DorneRix.Provider.API.Implementations
{
    /// <summary>
    /// Provider for transports no SDK covers (the Anthropic Messages API): posts the request as
    /// plain HTTP JSON with the credentials the descriptor's auth scheme names.
    /// </summary>
    public class HttpProviderClient : ChatClientProviderBase
    {
        public HttpProviderClient(ProviderDescriptor descriptor, ProviderConfig config)
            : base(descriptor, config)
        {
        }

        protected override IChatClient BuildChatClient()
        {
            // Each call creates a new client with its own HttpClient, which that client's Dispose
            // releases.
            return new MessagesChatClient(this);
        }

        protected override ChatOptions BuildChatOptions(TranslateRequest request)
        {
            var options = new ChatOptions();
            // When TryGetNumeric reports no value, the option stays null and is later left out of
            // the request body.
            if (TryGetNumeric(Config.ParameterValues, "temperature", out var temperature)) options.Temperature = (float)temperature;
            if (TryGetNumeric(Config.ParameterValues, "top_p", out var topP)) options.TopP = (float)topP;
            // A max_tokens value below 1 is ignored, and fractional values are rounded, so 1000.6
            // becomes 1001. Without it, the body falls back to 4096.
            if (TryGetNumeric(Config.ParameterValues, "max_tokens", out var maxTokens) && maxTokens >= 1) options.MaxOutputTokens = (int)Math.Round(maxTokens);
            return options;
        }

        /// <summary>The scheme the connection chose, else the descriptor's default.</summary>
        private AuthSchemeDescriptor Auth =>
            Descriptor.SupportedAuth?.FirstOrDefault(a => a != null && a.Kind == Config.AuthScheme) ?? Descriptor.DefaultAuth;

        private string MessagesUrl
        {
            get
            {
                // The connection's base URL wins unless it is empty. Trailing slashes are removed
                // so the suffix checks see the final segment.
                string baseUrl = (!string.IsNullOrEmpty(Config.BaseUrl) ? Config.BaseUrl : Descriptor.DefaultBaseUrl ?? string.Empty).TrimEnd('/');
                if (baseUrl.EndsWith("/messages", StringComparison.OrdinalIgnoreCase)) return baseUrl;
                // For example, "host/v1/" becomes "host/v1/messages" and "host" becomes
                // "host/v1/messages", while a URL already ending in /messages is used unchanged.
                return baseUrl.EndsWith("/v1", StringComparison.OrdinalIgnoreCase) ? baseUrl + "/messages" : baseUrl + "/v1/messages";
            }
        }

        private sealed class MessagesChatClient : IChatClient
        {
            private readonly HttpProviderClient _owner;
            /// <summary>
            /// The 100-second timeout covers each whole request, including reading the reply.
            /// </summary>
            private readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(100) };

            public MessagesChatClient(HttpProviderClient owner)
            {
                _owner = owner;
            }

            public async Task<ChatResponse> GetResponseAsync(IEnumerable<ChatMessage> messages, ChatOptions options = null, CancellationToken cancellationToken = default)
            {
                // The messages are materialised once because they are enumerated twice: once for
                // the conversation and once for the system text.
                var list = messages.ToList();
                // Every non-system role other than assistant is sent as user. The body always
                // carries max_tokens, using 4096 when no option is set.
                var body = new JObject
                {
                    ["model"] = _owner.Config.Model,
                    ["max_tokens"] = options?.MaxOutputTokens ?? 4096,
                    ["messages"] = new JArray(list.Where(m => m.Role != ChatRole.System)
                        .Select(m => new JObject { ["role"] = m.Role == ChatRole.Assistant ? "assistant" : "user", ["content"] = m.Text }))
                };
                // Several system messages are joined with a blank line between them. With none,
                // the system field is left out rather than sent empty.
                string system = string.Join("\n\n", list.Where(m => m.Role == ChatRole.System).Select(m => m.Text));
                if (system.Length > 0) body["system"] = system;
                if (options?.Temperature != null) body["temperature"] = options.Temperature.Value;
                if (options?.TopP != null) body["top_p"] = options.TopP.Value;

                using (var request = new HttpRequestMessage(HttpMethod.Post, _owner.MessagesUrl))
                {
                    var auth = _owner.Auth;
                    string key = _owner.Config.Credentials ?? string.Empty;
                    // A bearer scheme sends the scheme's prefix plus the key in the Authorization
                    // header.
                    if (auth?.Kind == AuthScheme.BearerApiKey)
                    {
                        request.Headers.TryAddWithoutValidation("Authorization", auth.EffectiveHeaderValuePrefix + key);
                    }
                    else
                    {
                        // Every other scheme uses the descriptor's header name, falling back to
                        // x-api-key, and this fallback also applies when no scheme resolved at
                        // all. A missing key is sent as an empty value, not as a missing header.
                        string header = string.IsNullOrEmpty(auth?.HeaderName) ? "x-api-key" : auth.HeaderName;
                        request.Headers.TryAddWithoutValidation(header, (auth?.EffectiveHeaderValuePrefix ?? string.Empty) + key);
                    }
                    request.Headers.TryAddWithoutValidation("anthropic-version", "2023-06-01");
                    request.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");

                    using (var response = await _http.SendAsync(request, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read before the status check so that error text can go into
                        // the exception message, such as "<id> request failed (401). <body>".
                        string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (!response.IsSuccessStatusCode)
                        {
                            throw new HttpRequestException($"{_owner.Descriptor.Id} request failed ({(int)response.StatusCode}). {text}");
                        }

                        var json = JObject.Parse(text);
                        // Only blocks of type text are concatenated, in order. A reply without a
                        // content array yields an empty string.
                        string content = string.Concat(((json["content"] as JArray) ?? new JArray())
                            .Where(c => (string)c["type"] == "text")
                            .Select(c => (string)c["text"]));
                        return new ChatResponse(new ChatMessage(ChatRole.Assistant, content))
                        {
                            ModelId = (string)json["model"],
                            FinishReason = json["stop_reason"]?.Type == JTokenType.String ? new ChatFinishReason((string)json["stop_reason"]) : (ChatFinishReason?)null,
                            Usage = new UsageDetails
                            {
                                InputTokenCount = (long?)json["usage"]?["input_tokens"],
                                OutputTokenCount = (long?)json["usage"]?["output_tokens"]
                            }
                        };
                    }
                }
            }

            public IAsyncEnumerable<ChatResponseUpdate> GetStreamingResponseAsync(IEnumerable<ChatMessage> messages, ChatOptions options = null, CancellationToken cancellationToken = default)
            {
                throw new NotSupportedException("Streaming is not used by the provider API.");
            }

            /// <summary>
            /// Returns this client for any type it is an instance of, otherwise null. The service
            /// key is never considered.
            /// </summary>
            public object GetService(Type serviceType, object serviceKey = null)
            {
                return serviceType != null && serviceType.IsInstanceOfType(this) ? this : null;
            }

            public void Dispose()
            {
                // This releases the HttpClient created together with this client.
                _http.Dispose();
            }
        }
    }
}
