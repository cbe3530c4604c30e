using System;
using System.Collections.Generic;
using System.Text.Json;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud;

/// <summary>
/// Typed view of the Drarovex Cloud settings carried on
/// <see cref="ProviderConfig.Credentials"/> / <see cref="ProviderConfig.ExtraParameters"/>.
/// </summary>
public class DrarovexCloudConfig
{
	/// <summary>Cloud workspace id - sent as X-LC-Tenant.</summary>
	public string? TenantId { get; private set; }

	/// <summary>Access token taken from the provider credentials.</summary>
	public string? AccessToken { get; private set; }

	/// <summary>"eu" or "ca".</summary>
	public string Region { get; private set; }

	/// <summary>Resolved endpoint URLs for the region.</summary>
	public DrarovexCloudEndpoints Endpoints { get; private set; }

	/// <summary>Optional language-pair -> engine mapping; empty when not set.</summary>
	public IReadOnlyList<DrarovexEngineMapping> EngineMappings { get; private set; }

	/// <summary>Build the typed config from a generic ProviderConfig.</summary>
	public static DrarovexCloudConfig From(ProviderConfig config)
	{
		if (config is null) throw new ArgumentNullException(nameof(config));

		IReadOnlyDictionary<string, object>? extras = config.ExtraParameters;
		// Any non-null value is turned into text with ToString, so non-string settings are
		// accepted too.
		string? Get(string key)
		{
			if (extras is null || !extras.TryGetValue(key, out object? value) || value is null)
				return null;
			return value.ToString();
		}

		// region decides which presets to load.
		var region = Get("drarovex.region");
		// A missing region means "eu"; any value other than "ca" also ends up on the EU presets.
		if (string.IsNullOrWhiteSpace(region)) region = "eu";

		// Explicit endpoint overrides.
		var overrides = new Dictionary<string, string>(StringComparer.Ordinal);
		foreach (var key in new[]
		{
			"drarovex.publicApiBaseUrl",
			"drarovex.generativeTranslationUrl",
		})
		{
			var v = Get(key);
			if (!string.IsNullOrWhiteSpace(v)) overrides[key] = v!;
		}

		return new DrarovexCloudConfig
		{
			TenantId = Get("drarovex.tenantId"),
			AccessToken = config.Credentials,
			Region = region!,
			Endpoints = DrarovexCloudEndpoints.Resolve(region!, overrides),
			EngineMappings = ParseEngineMap(Get("drarovex.engineMap")),
		};
	}

	/// <summary>
	/// Parse the engine-map JSON array into mappings. A null/empty/invalid document
	/// yields an empty list.
	/// </summary>
	public static IReadOnlyList<DrarovexEngineMapping> ParseEngineMap(string? json)
	{
		// Bad engine-map input never throws: null, blank, non-array or unparsable JSON all give an
		// empty list.
		if (string.IsNullOrWhiteSpace(json))
			return Array.Empty<DrarovexEngineMapping>();

		try
		{
			using JsonDocument doc = JsonDocument.Parse(json!);
			if (doc.RootElement.ValueKind != JsonValueKind.Array)
				return Array.Empty<DrarovexEngineMapping>();

			var list = new List<DrarovexEngineMapping>();
			foreach (JsonElement el in doc.RootElement.EnumerateArray())
			{
				// Property names are tried in camelCase and then PascalCase; values that are not
				// strings count as missing.
				string? profileId = Str(el, "translationProfileId", "TranslationProfileId");
				if (string.IsNullOrWhiteSpace(profileId))
					continue; // useless without the profile id

				list.Add(new DrarovexEngineMapping
				{
					SourceLanguage = Str(el, "sourceLanguage", "SourceLanguage"),
					TargetLanguage = Str(el, "targetLanguage", "TargetLanguage"),
					EngineId = Str(el, "engineId", "EngineId"),
					Name = Str(el, "name", "Name"),
					TranslationProfileId = profileId!,
					HasTM = Bool(el, "hasTM", "HasTM"),
					HasTB = Bool(el, "hasTB", "HasTB"),
				});
			}
			return list;
		}
		catch (JsonException)
		{
			return Array.Empty<DrarovexEngineMapping>();
		}
	}

	private static string? Str(JsonElement obj, params string[] names)
	{
		foreach (string name in names)
		{
			if (obj.TryGetProperty(name, out JsonElement v) && v.ValueKind == JsonValueKind.String)
				return v.GetString();
		}
		return null;
	}

	/// <summary>
	/// Only JSON true or false are read; strings such as "true" or missing properties give false.
	/// </summary>
	private static bool Bool(JsonElement obj, params string[] names)
	{
		foreach (string name in names)
		{
			if (obj.TryGetProperty(name, out JsonElement v) &&
			    (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False))
				return v.GetBoolean();
		}
		return false;
	}
}
