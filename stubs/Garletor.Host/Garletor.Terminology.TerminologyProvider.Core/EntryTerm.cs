// Stand-in for the studio platform's entry term: the term text and its fields (e.g. Status).
using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryTerm
    {
        public string Value { get; set; }

        public IList<EntryField> Fields { get; set; } = new List<EntryField>();
    }
}
