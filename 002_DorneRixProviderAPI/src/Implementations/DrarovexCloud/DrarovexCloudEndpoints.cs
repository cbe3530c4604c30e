using System;
using System.Collections.Generic;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud;

/// <summary>
/// Regional endpoint set for Drarovex Translation Cloud agents.
/// </summary>
public class DrarovexCloudEndpoints
{
	/// <summary>v1 public API root (engines, profiles, resources).</summary>
	public string PublicApiBaseUrl { get; set; }

	/// <summary>Generative-translation endpoint (LLM package path).</summary>
	public string GenerativeTranslationUrl { get; set; }

	/// <summary>Endpoint preset for a region ("eu" default, "ca").</summary>
	private static DrarovexCloudEndpoints ForRegion(string region)
	{
		// Region matching is case-insensitive, and anything other than "ca" maps to "eu".
		var r = string.Equals(region, "ca", StringComparison.OrdinalIgnoreCase) ? "ca" : "eu";
		return new DrarovexCloudEndpoints
		{
			PublicApiBaseUrl = $"https://api.{r}.cloud.drarovex.com/public-api/v1/",
			GenerativeTranslationUrl = $"https://api.{r}.cloud.drarovex.com/lc-api/generative-translation/v1/translate",
		};
	}

	/// <summary>Region preset with per-key overrides applied (non-empty only).</summary>
	public static DrarovexCloudEndpoints Resolve(
		string? region, IReadOnlyDictionary<string, string>? overrides)
	{
		var endpoints = ForRegion(region ?? "eu");
		if (overrides is not null)
		{
			// Overrides replace the regional defaults one key at a time and are trimmed of
			// surrounding whitespace.
			endpoints.PublicApiBaseUrl = Pick(overrides, "drarovex.publicApiBaseUrl", endpoints.PublicApiBaseUrl);
			endpoints.GenerativeTranslationUrl = Pick(overrides, "drarovex.generativeTranslationUrl", endpoints.GenerativeTranslationUrl);
		}
		return endpoints;
	}

	/// <summary>
	/// List-engines URL: {api-base}/translation-engines, with an optional
	/// fields query.
	/// </summary>
	public string EngineListUrl(string? fields)
	{
		// The trailing slash of the base is dropped so joining never produces a double slash.
		var baseUrl = (PublicApiBaseUrl ?? string.Empty).TrimEnd('/');
		var url = baseUrl + "/translation-engines";
		if (!string.IsNullOrWhiteSpace(fields))
		{
			url += "?fields=" + Uri.EscapeDataString(fields!);
		}
		return url;
	}

	/// <summary>
	/// Generative-translation URL, optionally carrying
	/// includeTranslationResources=true.
	/// </summary>
	public string TranslateUrl(bool includeTranslationResources)
	{
		var baseUrl = GenerativeTranslationUrl ?? string.Empty;
		if (includeTranslationResources)
		{
			// The flag is appended with & when an override URL already carries a query string.
			baseUrl += (baseUrl.Contains("?") ? "&" : "?") + "includeTranslationResources=true";
		}
		return baseUrl;
	}

	private static string Pick(IReadOnlyDictionary<string, string> map, string key, string fallback)
	{
		return map.TryGetValue(key, out var v) && !string.IsNullOrWhiteSpace(v) ? v!.Trim() : fallback;
	}
}
