using System.Collections.Generic;

namespace DorneRix.Provider.API.Abstractions
{
    /// <summary>A source term looked up in a termbase, with its translations.</summary>
    public class TranslationTermEntry
    {
        public string TermBaseName { get; set; }

        public string SourceTerm { get; set; }

        public string SourceLanguage { get; set; }

        public List<TranslationTermItem> Translations { get; set; } = new List<TranslationTermItem>();
    }
}
