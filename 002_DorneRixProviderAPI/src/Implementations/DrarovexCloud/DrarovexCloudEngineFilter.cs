using System;
using System.Collections.Generic;
using System.Text.Json;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud
{
    /// <summary>
    /// Parses the Drarovex Cloud Translation Service settings listing and keeps only engines
    /// that are USABLE for TRANSLATION.
    ///
    /// An engine language pair is included only when at least one of its resources is
    /// generatively capable (type == "LLM" && generativeTranslation == true).
    /// Lookup-only pairs — a plain Translation Memory with `lookup: true` but
    /// `generativeTranslation: false`, or a Terminology base — are excluded. Those cannot
    /// produce a translation from source alone, so surfacing them would let a user select
    /// an engine the translate endpoint cannot actually use.
    ///
    /// One <see cref="DrarovexTranslationEngine"/> is emitted per usable language pair of a
    /// usable engine (a user can only run an engine on languages it actually supports).
    /// </summary>
    public static class DrarovexCloudEngineFilter
    {
        /// <summary>
        /// Field projection for the settings listing. It must name every property Parse reads
        /// (type, generativeTranslation and lookup on resources), or the filter sees them as absent
        /// and treats every pair as non-generative.
        /// </summary>
        public const string EngineListFields =
            "name,definition.languagePairDefinitions,definition.languagePairDefinitions.resources.type,definition.languagePairDefinitions.resources.generativeTranslation,definition.languagePairDefinitions.resources.lookup";

        /// <summary>
        /// Parses the settings JSON into usable translation engines. Returns an empty list for
        /// blank or top-level-array bodies. Throws <see cref="JsonException"/> on malformed JSON.
        /// </summary>
        public static IReadOnlyList<DrarovexTranslationEngine> Parse(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return Array.Empty<DrarovexTranslationEngine>();

            using (var doc = JsonDocument.Parse(json))
            {
                if (!doc.RootElement.TryGetProperty("items", out JsonElement items) ||
                    items.ValueKind != JsonValueKind.Array)
                {
                    // A root with no "items" array, such as a bare top-level array, yields an
                    // empty list rather than an error.
                    return Array.Empty<DrarovexTranslationEngine>(); // top-level array / no items → empty
                }

                var engines = new List<DrarovexTranslationEngine>();

                foreach (var item in items.EnumerateArray())
                {
                    string engineId = GetString(item, "id");
                    string engineName = GetString(item, "name");

                    if (!item.TryGetProperty("definition", out var definition) ||
                        !definition.TryGetProperty("languagePairDefinitions", out var pairs) ||
                        pairs.ValueKind != JsonValueKind.Array)
                    {
                        // An engine with no languagePairDefinitions array contributes nothing,
                        // because there is no pair to offer.
                        continue;
                    }

                    foreach (var pair in pairs.EnumerateArray())
                    {
                        if (!pair.TryGetProperty("resources", out var resources) ||
                            resources.ValueKind != JsonValueKind.Array)
                        {
                            continue;
                        }

                        // Evaluate the resource SET per language pair, not the whole engine.
                        // One passing pair must not make us surface a pair with no generative
                        // resources (that pair cannot translate).
                        bool hasGenerativeTranslation = false;
                        // HasTM and HasTB are only informational. A pair with TM or TB but no
                        // generative LLM resource is still dropped below.
                        bool hasTranslationMemory = false;
                        bool hasTerminology = false;
                        foreach (var res in resources.EnumerateArray())
                        {
                            string type = GetString(res, "type");
                            bool generative = GetBool(res, "generativeTranslation");
                            bool lookup = GetBool(res, "lookup");

                            // The if/else order matters: a resource counts toward at most one
                            // flag. An "LLM" resource with generativeTranslation false falls
                            // through and sets nothing.
                            if (string.Equals(type, "LLM", StringComparison.OrdinalIgnoreCase) && generative)
                                hasGenerativeTranslation = true;
                            else if (string.Equals(type, "TM", StringComparison.OrdinalIgnoreCase) && lookup)
                                hasTranslationMemory = true;
                            else if (string.Equals(type, "TB", StringComparison.OrdinalIgnoreCase) && lookup)
                                hasTerminology = true;
                        }

                        // Missing "generativeTranslation", or a non-boolean value, reads as false,
                        // so such pairs are excluded too.
                        if (!hasGenerativeTranslation) continue; // skip this lookup/TM/TB-only pair

                        string sourceLang = null;
                        string targetLang = null;
                        // Languages stay null when "languagePair" is absent or not an object, and
                        // the pair is still emitted.
                        if (pair.TryGetProperty("languagePair", out var lang) && lang.ValueKind == JsonValueKind.Object)
                        {
                            sourceLang = GetString(lang, "source");
                            targetLang = GetString(lang, "target");
                        }

                        string profileId = GetString(pair, "translationProfileId");
                        // With no pair-level profile, the engine id stands in as the profile id.
                        if (string.IsNullOrWhiteSpace(profileId)) profileId = engineId;

                        engines.Add(new DrarovexTranslationEngine
                        {
                            EngineId = engineId,
                            Name = engineName,
                            SourceLanguage = sourceLang,
                            TargetLanguage = targetLang,
                            TranslationProfileId = profileId,
                            HasTM = hasTranslationMemory,
                            HasTB = hasTerminology,
                        });
                    }
                }

                return engines;
            }
        }

        /// <summary>
        /// Returns null for a non-object, a missing property, or any non-string value. A number is
        /// not converted.
        /// </summary>
        private static string GetString(JsonElement obj, string name)
        {
            if (obj.ValueKind != JsonValueKind.Object) return null;
            if (!obj.TryGetProperty(name, out var value)) return null;
            return value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }

        private static bool GetBool(JsonElement obj, string name)
        {
            // Only a JSON literal true counts. The string "true" or the number 1 gives false.
            if (obj.ValueKind != JsonValueKind.Object) return false;
            return obj.TryGetProperty(name, out var value) &&
                   value.ValueKind == JsonValueKind.True;
        }
    }
}
