using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace DorneRix.Drarovex.Terminology.API.Legacy
{
    /// <summary>
    /// Represents a field within a term entry with name-value pairs
    /// </summary>
    public class EntryField
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Mapping configuration for language codes and SDK language objects
    /// </summary>
    public class LanguageMapping
    {
        public string Language { get; set; }
        public string Label { get; set; }
        public string Locale { get; set; }
        public bool TargetOnly { get; set; }
        /// <summary>
        /// Holds the SDK language object next to the string codes, so a mapping can reach both
        /// without converting again.
        /// </summary>
        public Language DrarovexLanguage { get; set; }
    }

    /// <summary>
    /// Represents a term entry with source text, language, and field information
    /// </summary>
    public class TermEntry
    {
        public string Term { get; set; }
        public string Language { get; set; }
        /// <summary>
        /// Left null by construction; code that reads IndexFields or TermFields must handle a
        /// missing list.
        /// </summary>
        public List<EntryField> IndexFields { get; set; }
        public List<EntryField> TermFields { get; set; }
        public bool ReadOnly { get; set; }
    }
}
