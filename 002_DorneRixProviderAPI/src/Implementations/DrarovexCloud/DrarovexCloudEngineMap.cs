using System;
using System.Collections.Generic;
using System.Linq;
using DorneRix.Provider.API.Abstractions;

namespace DorneRix.Provider.API.Implementations.DrarovexCloud
{
    /// <summary>
    /// Resolves a source/target language pair to the configured Drarovex engine.
    /// </summary>
    public static class DrarovexCloudEngineMap
    {
        /// <summary>
        /// Exact case-insensitive "source-target" match against the configured mappings, with a
        /// primary-tag fallback (e.g. "bg-BG" ↔ "bg" for either side). Returns null when nothing
        /// matches, meaning "use the enterprise default".
        /// </summary>
        public static DrarovexEngineMapping Resolve(
            IReadOnlyList<DrarovexEngineMapping> mappings, string sourceLanguage, string targetLanguage)
        {
            // Null means "no mapping", so the caller uses the enterprise default.
            if (mappings == null || mappings.Count == 0) return null;

            // Without both languages, no mapping is attempted, even if a mapping has blank
            // languages.
            if (!string.IsNullOrWhiteSpace(sourceLanguage) && !string.IsNullOrWhiteSpace(targetLanguage))
            {
                // 1) exact (case-insensitive) source-target match
                var exact = mappings.FirstOrDefault(m =>
                    Eq(m.SourceLanguage, sourceLanguage) && Eq(m.TargetLanguage, targetLanguage));
                if (exact != null) return exact;

                // 2) primary-tag fallback (e.g. "bg-BG" ~ "bg")
                var srcPrimary = Primary(sourceLanguage);
                var tgtPrimary = Primary(targetLanguage);
                // The fallback compares primary tags on both sides. For example, a request for
                // "bg-BG" to "en_US" matches a mapping of "bg" to "en". When several mappings
                // match, the first in list order wins.
                var partial = mappings.FirstOrDefault(m =>
                    Eq(Primary(m.SourceLanguage), srcPrimary) && Eq(Primary(m.TargetLanguage), tgtPrimary));
                if (partial != null) return partial;
            }

            return null; // caller falls back to the enterprise default engine
        }

        /// <summary>
        /// A blank mapping-side value never matches, so a mapping with an empty language cannot act
        /// as a wildcard.
        /// </summary>
        private static bool Eq(string a, string b) =>
            !string.IsNullOrWhiteSpace(a) &&
            string.Equals(a.Trim(), (b ?? String.Empty).Trim(), StringComparison.OrdinalIgnoreCase);

        private static string Primary(string lang)
        {
            if (string.IsNullOrWhiteSpace(lang)) return lang;
            var t = lang.Trim();
            // Splits on '-' or '_'. A separator at index 0 does not count, so "-x" is returned
            // whole.
            var dash = t.IndexOfAny(new[] { '-', '_' });
            return dash > 0 ? t.Substring(0, dash) : t;
        }
    }
}
