// Stand-in for the studio platform's entry field: a named value.
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class EntryField
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
