/*
 * Lists model names for a provider connection, falling back to static lists whenever a live
 * listing cannot be used. ListModelsAsync first defaults the provider id and short-circuits Azure
 * OpenAI. It then picks a base URL and builds a short-lived HttpClient with provider-specific auth
 * headers. From there it dispatches either to paged Anthropic listing or to a single OpenAI-style
 * GET. Every fallback path, including thrown exceptions, reads user-configured models from
 * ProviderExtensions.UserStaticModels first and then the built-in Catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Configuration;
using DorneRix.Provider.API.Models;

namespace DorneRix.Provider.API.Implementations;

/// <summary>
/// Model catalog service.
/// </summary>
public class StaticModelCatalogService : IModelCatalogService
{
	/// <summary>
	/// Fallback model name list (only used when the endpoint is unreachable).
	/// </summary>
	private static readonly IReadOnlyDictionary<string, IReadOnlyList<string>> Catalog =
		new Dictionary<string, IReadOnlyList<string>>(StringComparer.OrdinalIgnoreCase)
		{
			["openai"] = new List<string>
			{
				// Current flagship + budget models only.
				"gpt-5.5", "gpt-5.5-pro", "gpt-5.4", "gpt-5.4-mini", "gpt-5.4-nano",
				"gpt-4.1", "gpt-4.1-mini", "gpt-4.1-nano",
			},
			// Azure OpenAI has no fixed model catalog: the "model" is a
			// deployment name chosen by the user, so leave this empty and
			// let the user enter the deployment id directly into the Model field.
			["azure-openai"] = new List<string>(),
			["deepseek"] = new List<string>
			{
				"deepseek-v4-flash", "deepseek-v4-pro",
				"deepseek-chat", "deepseek-reasoner",
			},
			["xai-grok"] = new List<string>
			{
				"grok-4.20-reasoning",
				"grok-4.20-non-reasoning",
				"grok-4-1-fast-reasoning",
				"grok-4-1-fast-non-reasoning",
			},
			["gemini-compat"] = new List<string>
			{
				"models/gemini-3-pro-preview",
				"models/gemini-3-flash-preview",
				"models/gemini-2.5-pro",
				"models/gemini-2.5-flash",
				"models/gemini-2.5-flash-lite",
			},
			["cohere-compat"] = new List<string>
			{
				"command-a-03-2025",
				"command-a-reasoning-08-2025",
				"command-a-vision-07-2025",
				"command-r7b-12-2024",
				"command-r-plus-08-2024",
				"command-r-08-2024",
			},
			["ollama"] = new List<string>(),
			["lm-studio"] = new List<string>(),
			["anthropic"] = new List<string>
			{
				// Claude 4.x models.
				"claude-opus-4-7", "claude-opus-4-6",
				"claude-sonnet-4-6", "claude-haiku-4-5",
			},
			["anthropic-compat"] = new List<string>
			{
				"claude-opus-4-7", "claude-opus-4-6",
				"claude-sonnet-4-6", "claude-haiku-4-5",
			},
		};

	/// <summary>
	/// Get fallback models synchronously.
	/// </summary>
	/// <param name="providerId">Provider ID</param>
	/// <returns>Model name list</returns>
	public IReadOnlyList<string> GetStaticModels(string providerId)
	{
		// A blank id is treated as "openai", so blank input still gets a usable list.
		if (string.IsNullOrWhiteSpace(providerId)) providerId = "openai";

		// Priority: user-configured static models -> built-in Catalog
		if (ProviderExtensions.UserStaticModels.TryGetValue(providerId, out var userModels)
			&& userModels != null
			&& userModels.Count > 0)
		{
			// User models win only when the list is non-empty. An empty user list falls through to
			// the built-in Catalog.
			return userModels;
		}

		// Unknown provider ids yield an empty array rather than null. Known ids with empty
		// entries, such as "azure-openai" or "ollama", also return empty.
		return Catalog.TryGetValue(providerId, out var models)
			? models
			: Array.Empty<string>();
	}

	/// <summary>
	/// Asynchronously list models using connection configuration (optional override behavior).
	/// </summary>
	/// <param name="connection">Connection configuration</param>
	/// <param name="cancellationToken">Cancellation token</param>
	/// <returns>Model directory result</returns>
	public async Task<ModelCatalogResult> ListModelsAsync(ModelConnection connection, CancellationToken cancellationToken = default)
	{
		if (connection == null)
		{
			// A null connection returns a result with only a message and makes no network call.
			return new ModelCatalogResult { Message = "No connection provided." };
		}

		// This writes the default back onto the caller's connection object, so the caller sees
		// "openai" afterwards.
		if (string.IsNullOrWhiteSpace(connection.Provider))
			connection.Provider = "openai";

		// Azure OpenAI: models are deployments the user creates, so there is
		// no model list to fetch. Short-circuit to an informational message.
		var resolvedDescriptor = ResolveDescriptor(connection.Provider);
		// The check uses the descriptor's transport rather than the id string, so any built-in
		// descriptor with AzureOpenAI transport takes this path.
		if (resolvedDescriptor?.Transport == Transport.AzureOpenAI)
		{
			// Return static list (empty for azure-openai) plus a message.
			// FromDynamicEndpoint=false so UI doesn't claim to have fetched.
			return new ModelCatalogResult
			{
				Models = GetStaticModels(connection.Provider),
				FromDynamicEndpoint = false,
				Message = "Azure OpenAI uses deployments. Enter your deployment name as Model, or use a full Azure endpoint with /openai/deployments/{deployment}/...",
			};
		}

		// Endpoint first, falling back to the descriptor's default base URL.
		string baseUrl = !string.IsNullOrWhiteSpace(connection.Endpoint)
		    ? connection.Endpoint.TrimEnd('/')
		    : ResolveDefaultBaseUrl(connection.Provider)?.TrimEnd('/');

		// This is reached when the connection has no endpoint and the provider has no descriptor
		// or no default base URL.
		if (string.IsNullOrWhiteSpace(baseUrl))
		{
			return new ModelCatalogResult
			{
				Models = GetStaticModels(connection.Provider),
				FromDynamicEndpoint = false,
				Message = "No endpoint configured. Loaded static models.",
			};
		}

		var descriptor = ResolveDescriptor(connection.Provider);
		// A connection-level ModelsPath takes precedence over the descriptor's. Both may be null,
		// in which case the URL builders use their default paths.
		string? modelsPath = !string.IsNullOrWhiteSpace(connection.ModelsPath)
			? connection.ModelsPath
			: descriptor?.ModelsPath;

		try
		{
			// A fresh client per call keeps the auth headers set below from leaking between
			// connections. It is disposed when the method returns.
			using var http = new HttpClient();
			// When this 15-second timeout fires, the resulting cancellation does not match the
			// filter below, because the caller's token is not cancelled. It therefore falls to the
			// general catch and returns static models.
			http.Timeout = TimeSpan.FromSeconds(15);
			http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
			ConfigureAuthHeaders(http, descriptor, connection.ApiKey);

			if (descriptor?.Transport == Transport.AnthropicMessages)
			{
				// Removing the header before adding it keeps a single anthropic-version value on
				// the client's default headers.
				http.DefaultRequestHeaders.Remove("anthropic-version");
				http.DefaultRequestHeaders.Add("anthropic-version", "2023-06-01");
				return await ListAnthropicModelsAsync(http, connection.Provider, baseUrl, modelsPath, cancellationToken).ConfigureAwait(false);
			}

			return await ListOpenAICompatibleModelsAsync(http, connection.Provider, baseUrl, modelsPath, cancellationToken).ConfigureAwait(false);
		}
		catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
		{
			// Only caller-requested cancellation is rethrown. All other failures, including JSON
			// parse errors from the listing helpers, become a static-model result.
			throw;
		}
		catch (Exception ex)
		{
			return new ModelCatalogResult
			{
				Models = GetStaticModels(connection.Provider),
				FromDynamicEndpoint = false,
				Message = $"Failed to fetch models dynamically. Loaded static models. {ex.Message}",
			};
		}
	}

	private static async Task<ModelCatalogResult> ListOpenAICompatibleModelsAsync(HttpClient http, string providerId, string baseUrl, string? modelsPath, CancellationToken cancellationToken)
	{
		// One GET, no paging. Body text from non-success responses is truncated by
		// SafeReadBodyAsync before being shown.
		string url = BuildOpenAICompatibleModelsUrl(baseUrl, modelsPath);
		using var response = await http.GetAsync(url, cancellationToken).ConfigureAwait(false);

		if (!response.IsSuccessStatusCode)
		{
			string errorBody = await SafeReadBodyAsync(response).ConfigureAwait(false);
			return new ModelCatalogResult
			{
				Models = GetFallbackModels(providerId),
				FromDynamicEndpoint = false,
				Message = $"Model listing not supported or failed ({(int)response.StatusCode} {response.ReasonPhrase}). Loaded static models. {errorBody}",
			};
		}

		string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
		// Invalid JSON throws here and is caught in ListModelsAsync, which then loads static
		// models.
		var parsed = ParseOpenAIModelList(json);

		if (parsed.Count == 0)
		{
			return new ModelCatalogResult
			{
				Models = GetFallbackModels(providerId),
				FromDynamicEndpoint = false,
				Message = "No models returned. Loaded static models.",
			};
		}

		return new ModelCatalogResult
		{
			Models = parsed,
			FromDynamicEndpoint = true,
			Message = "Loaded models from provider.",
		};
	}

	private static async Task<ModelCatalogResult> ListAnthropicModelsAsync(HttpClient http, string providerId, string baseUrl, string? modelsPath, CancellationToken cancellationToken)
	{
		// Ids accumulate across pages and are deduplicated only after the loop finishes.
		var models = new List<string>();
		string? afterId = null;

		do
		{
			string url = BuildAnthropicModelsUrl(baseUrl, modelsPath, afterId);
			using var response = await http.GetAsync(url, cancellationToken).ConfigureAwait(false);

			if (!response.IsSuccessStatusCode)
			{
				string errorBody = await SafeReadBodyAsync(response).ConfigureAwait(false);
				return new ModelCatalogResult
				{
					Models = GetFallbackModels(providerId),
					FromDynamicEndpoint = false,
					Message = $"Claude model listing failed ({(int)response.StatusCode} {response.ReasonPhrase}). Loaded static models. {errorBody}",
				};
			}

			string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			using var doc = JsonDocument.Parse(json);

			// A page without a "data" array adds nothing, but paging still follows its has_more
			// and last_id.
			if (doc.RootElement.TryGetProperty("data", out var data) && data.ValueKind == JsonValueKind.Array)
			{
				foreach (var item in data.EnumerateArray())
				{
					if (item.TryGetProperty("id", out var idProp))
					{
						string? id = idProp.GetString();
						if (!string.IsNullOrWhiteSpace(id))
							models.Add(id);
					}
				}
			}

			bool hasMore = doc.RootElement.TryGetProperty("has_more", out var hasMoreProp)
				&& hasMoreProp.ValueKind == JsonValueKind.True;

			// Paging continues only while has_more is literally true and last_id is present and
			// non-blank. For example, has_more=true with no last_id ends the loop after that page.
			if (hasMore && doc.RootElement.TryGetProperty("last_id", out var lastIdProp))
			{
				afterId = lastIdProp.GetString();
			}
			else
			{
				afterId = null;
			}
		}
		while (!string.IsNullOrWhiteSpace(afterId));

		// Unlike the OpenAI path, the result is deduplicated case-insensitively but not sorted.
		var distinct = models.Where(m => !string.IsNullOrWhiteSpace(m))
			.Distinct(StringComparer.OrdinalIgnoreCase)
			.ToList();

		if (distinct.Count == 0)
		{
			return new ModelCatalogResult
			{
				Models = GetFallbackModels(providerId),
				FromDynamicEndpoint = false,
				Message = "No Claude models returned. Loaded static models.",
			};
		}

		return new ModelCatalogResult
		{
			Models = distinct,
			FromDynamicEndpoint = true,
			Message = "Loaded Claude models from Anthropic.",
		};
	}

	private static void ConfigureAuthHeaders(HttpClient http, ProviderDescriptor? descriptor, string apiKey)
	{
		// With no descriptor or no DefaultAuth, the key is sent as a Bearer token, and an empty
		// string is used when the key is null.
		var auth = descriptor?.DefaultAuth;
		if (auth == null)
		{
			http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", apiKey ?? string.Empty);
			return;
		}

		switch (auth.Kind)
		{
			case AuthScheme.BearerApiKey:
				// Trim trailing whitespace from the prefix so it can serve as the scheme.
				var bearerPrefix = auth.EffectiveHeaderValuePrefix?.TrimEnd();
				// For example, a prefix of "Bearer " trims to "Bearer" and becomes the scheme. A
				// null or empty prefix also falls back to "Bearer".
				string scheme = string.IsNullOrEmpty(bearerPrefix) ? "Bearer" : bearerPrefix;
				http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(scheme, apiKey ?? string.Empty);
				break;

			case AuthScheme.ApiKeyHeader:
				string headerName = string.IsNullOrEmpty(auth.HeaderName) ? "x-api-key" : auth.HeaderName;
				// The Authorization header is removed so that only the key header authenticates.
				// The named header is cleared first so Add does not append a second value.
				http.DefaultRequestHeaders.Remove("Authorization");
				http.DefaultRequestHeaders.Remove(headerName);
				// The prefix is concatenated as-is. An empty prefix and key "k" yields a header
				// value of just "k".
				string headerValue = (auth.EffectiveHeaderValuePrefix ?? string.Empty) + (apiKey ?? string.Empty);
				http.DefaultRequestHeaders.Add(headerName, headerValue);
				break;

			// No header is added for this scheme. Kinds not listed in the switch also add nothing.
			case AuthScheme.AzureActiveDirectory:
				break;
		}
	}

	private static string BuildOpenAICompatibleModelsUrl(string baseUrl, string? modelsPath)
	{
		// If baseUrl already ends with /models or /v1/models, prefer that.
		return CombineBaseAndModelsPath(baseUrl, modelsPath, "models");
	}

	private static string BuildAnthropicModelsUrl(string baseUrl, string? modelsPath, string? afterId)
	{
		// The "v1/models" default differs from the OpenAI "models" default. The query is appended
		// even when the base already ends in a models path.
		string url = CombineBaseAndModelsPath(baseUrl, modelsPath, "v1/models");
		string query = "?limit=1000";
		// The cursor is escaped because it comes straight from the previous page's last_id.
		if (!string.IsNullOrWhiteSpace(afterId))
			query += "&after_id=" + Uri.EscapeDataString(afterId);

		return url + query;
	}

	private static string CombineBaseAndModelsPath(string baseUrl, string? modelsPath, string defaultPath)
	{
		baseUrl = (baseUrl ?? string.Empty).TrimEnd('/');

		// A base that already ends in "/models" is used as-is, and any modelsPath is ignored.
		if (LooksLikeModelsEndpoint(baseUrl))
		{
			return baseUrl;
		}

		string path = string.IsNullOrWhiteSpace(modelsPath) ? defaultPath : modelsPath!;

		// If modelsPath is an absolute URL, use it directly.
		if (Uri.TryCreate(path, UriKind.Absolute, out var absolute)
			&& (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps))
		{
			return absolute.ToString().TrimEnd('/');
		}

		// Slashes are trimmed so that "/v1/models/" joins as base + "/v1/models" without doubling.
		path = path.Trim('/');
		return $"{baseUrl}/{path}";
	}

	private static bool LooksLikeModelsEndpoint(string baseUrl)
	{
		if (string.IsNullOrEmpty(baseUrl)) return false;
		return baseUrl.EndsWith("/models", StringComparison.OrdinalIgnoreCase)
			|| baseUrl.EndsWith("/v1/models", StringComparison.OrdinalIgnoreCase);
	}

	private static string? ResolveDefaultBaseUrl(string providerId)
	{
		var d = ResolveDescriptor(providerId);
		return d?.DefaultBaseUrl;
	}

	/// <summary>Look up the built-in descriptor for a provider id (case-insensitive).</summary>
	private static ProviderDescriptor? ResolveDescriptor(string providerId)
	{
		// This is a linear scan; the first descriptor whose id matches case-insensitively is
		// returned.
		foreach (var d in BuiltInDescriptors.All)
		{
			if (string.Equals(d.Id, providerId, StringComparison.OrdinalIgnoreCase))
				return d;
		}
		return null;
	}

	private static IReadOnlyList<string> ParseOpenAIModelList(string json)
	{
		var models = new List<string>();
		// Invalid JSON throws here, and the exception is handled in ListModelsAsync.
		using var doc = JsonDocument.Parse(json);

		if (!doc.RootElement.TryGetProperty("data", out var data) || data.ValueKind != JsonValueKind.Array)
			return models;

		foreach (var item in data.EnumerateArray())
		{
			if (item.TryGetProperty("id", out var idProp))
			{
				string? id = idProp.GetString();
				if (!string.IsNullOrWhiteSpace(id))
					models.Add(id);
			}
		}

		// Ids are deduplicated and sorted case-insensitively. For example, "b", "A" and "a" reduce
		// to two entries, ordered A then b.
		return models
			.Distinct(StringComparer.OrdinalIgnoreCase)
			.OrderBy(m => m, StringComparer.OrdinalIgnoreCase)
			.ToList();
	}

	private static async Task<string> SafeReadBodyAsync(HttpResponseMessage response)
	{
		try
		{
			string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			if (string.IsNullOrWhiteSpace(body)) return string.Empty;
			// Bodies are capped at 1000 characters plus "...", which keeps fallback messages
			// bounded.
			return body.Length > 1000 ? body.Substring(0, 1000) + "..." : body;
		}
		catch
		{
			// Read failures are swallowed so that building the fallback result cannot itself
			// throw.
			return string.Empty;
		}
	}

	/// <summary>
	/// This uses the same priority as GetStaticModels: non-empty user models first, then Catalog,
	/// then an empty array.
	/// </summary>
	private static IReadOnlyList<string> GetFallbackModels(string providerId)
	{
		if (string.IsNullOrWhiteSpace(providerId)) providerId = "openai";
		if (ProviderExtensions.UserStaticModels.TryGetValue(providerId, out var userModels)
			&& userModels != null
			&& userModels.Count > 0)
			return userModels;
		return Catalog.TryGetValue(providerId, out var models)
			? models
			: Array.Empty<string>();
	}

}
