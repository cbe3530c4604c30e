// Stand-in for the studio platform's entry language: the terms of one language of an entry.
using System.Collections.Generic;
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryLanguage
    {
        public CultureCode Locale { get; set; }

        public IList<EntryTerm> Terms { get; set; } = new List<EntryTerm>();
    }
}
