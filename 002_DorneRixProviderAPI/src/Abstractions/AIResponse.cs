using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>
    /// A provider's answer: the returned texts (one per choice), why generation stopped, the
    /// reference material the service consulted and free-form metadata. Stored as JSON by the
    /// translation cache.
    /// </summary>
    public class AIResponse
    {
        public List<string> Translations { get; set; } = new List<string>();

        public string FinishReason { get; set; }

        public TranslationResourceSet TranslationResources { get; set; }

        public Dictionary<string, object> Metadata { get; set; }
    }
}
