/*
 * Holds the stored prompts plus the translation switches and limits used with them. Tags are
 * included by default, TranslationMatchValue starts at 70, TermbaseMaxResultCount starts at 10,
 * and every other switch starts off.
 */
using System.Collections.Generic;

namespace DorneRix.Provider.API.Models
{
    /// <summary>The stored prompts and translation settings.</summary>
    public class AIProviderSettings
    {
        /// <summary>
        /// The list starts empty on a new instance.
        /// </summary>
        public List<ModelPrompt> Prompts { get; set; } = new List<ModelPrompt>();

        public bool AutoTranslate { get; set; }

        public bool UseCachedResults { get; set; }

        public bool UseTerminologyProvider { get; set; }

        public bool IncludeTags { get; set; } = true;

        public bool IgnoreTranslated { get; set; }

        public bool IncludeTranslation { get; set; }

        public int TranslationMatchValue { get; set; } = 70;

        public int TermbaseMaxResultCount { get; set; } = 10;

        /// <summary>Preceding segments sent as context; 0 or less means none.</summary>
        public int MaxContextSegments { get; set; }
    }
}
