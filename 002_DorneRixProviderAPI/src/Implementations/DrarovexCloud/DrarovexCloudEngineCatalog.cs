/*
 * Fetches a tenant's translation engines from the Drarovex public API and reports the outcome as a
 * DrarovexCloudEngineResult rather than throwing. GetEnginesAsync checks the config, resolves a
 * token, builds the engine-list URL with a fixed fields projection, and sends one GET through the
 * injected HttpClient. It then hands the body to DrarovexCloudEngineFilter.Parse. HTTP errors and
 * exceptions other than cancellation become unsuccessful results that carry a message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud;

/// <summary>
/// Lists Drarovex Cloud translation engines through the public API and surfaces the
/// language pairs that carry a generative-translation resource.
/// </summary>
public class DrarovexCloudEngineCatalog
{
    /// <summary>
    /// The client is supplied by the caller and is never disposed here, so one instance can serve
    /// many calls.
    /// </summary>
    private readonly HttpClient _http;

    public DrarovexCloudEngineCatalog(HttpClient http)
    {
        _http = http ?? throw new ArgumentNullException(nameof(http));
    }

    /// <summary>Fetch and parse engines for the tenant configured in <paramref name="config"/>.</summary>
    public async Task<DrarovexCloudEngineResult> GetEnginesAsync(
        DrarovexCloudConfig config, CancellationToken cancellationToken = default)
    {
        if (config is null) throw new ArgumentNullException(nameof(config));

        // A blank tenant returns a failure before any token or network work, because every request
        // must carry the X-LC-Tenant header.
        if (string.IsNullOrWhiteSpace(config.TenantId))
        {
            return new DrarovexCloudEngineResult
            {
                Success = false,
                Message = "Tenant ID is required to list translation engines.",
            };
        }

        try
        {
            // Token resolution sits inside the try, so any exception it throws becomes a failure
            // result instead of escaping.
            string token = DrarovexCloudToken.Resolve(config, DateTimeOffset.UtcNow);
            string url = config.Endpoints.EngineListUrl(
                "name,definition.languagePairDefinitions,definition.languagePairDefinitions.resources.type,definition.languagePairDefinitions.resources.generativeTranslation,definition.languagePairDefinitions.resources.lookup");

            using var request = new HttpRequestMessage(HttpMethod.Get, url);
            request.Headers.TryAddWithoutValidation("X-LC-Tenant", config.TenantId);
            request.Headers.TryAddWithoutValidation("Accept", "application/json");
            request.Headers.TryAddWithoutValidation("Authorization", "Bearer " + token);

            using HttpResponseMessage response =
                await _http.SendAsync(request, cancellationToken).ConfigureAwait(false);
            // The body is read before the status check so that a non-success response's text can
            // be appended to the failure message.
            string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                return new DrarovexCloudEngineResult
                {
                    Success = false,
                    Message = $"Failed to fetch engines ({(int)response.StatusCode}). {body}",
                };
            }

            IReadOnlyList<DrarovexTranslationEngine> engines =
                DrarovexCloudEngineFilter.Parse(body);

            // Success depends on the parsed count, not only on the HTTP status. A 200 whose body
            // parses to zero engines still yields Success=false with the "no engines" message.
            return new DrarovexCloudEngineResult
            {
                Engines = engines,
                Success = engines.Count > 0,
                Message = engines.Count > 0
                    ? $"Found {engines.Count} generative-translation language pair(s)."
                    : "No engines with an LLM (generative translation) resource were found.",
            };
        }
        catch (OperationCanceledException)
        {
            // HttpClient timeouts are raised as TaskCanceledException, which derives from
            // OperationCanceledException, so they also propagate here instead of becoming a
            // failure result.
            throw; // propagate so the caller can distinguish cancellation
        }
        catch (Exception ex)
        {
            return new DrarovexCloudEngineResult
            {
                Success = false,
                Message = "Failed to fetch engines: " + ex.Message,
            };
        }
    }
}
