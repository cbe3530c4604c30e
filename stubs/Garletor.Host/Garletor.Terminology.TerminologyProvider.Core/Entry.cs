// Stand-in for the studio platform's termbase entry (a concept with its terms per language).
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class Entry
    {
        public IList<EntryLanguage> Languages { get; set; } = new List<EntryLanguage>();
    }
}
