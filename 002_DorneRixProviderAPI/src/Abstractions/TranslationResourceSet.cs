using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>Translation memory matches and termbase entries a service used for a translation.</summary>
    public class TranslationResourceSet
    {
        public List<TranslationMemoryMatch> TmMatches { get; set; } = new List<TranslationMemoryMatch>();

        public List<TranslationTermEntry> Terms { get; set; } = new List<TranslationTermEntry>();
    }
}
