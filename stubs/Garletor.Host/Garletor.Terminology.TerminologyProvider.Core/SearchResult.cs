// Stand-in for the studio platform's termbase search hit: the entry id and the term found.
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class SearchResult
    {
        public int Id { get; set; }

        public string Text { get; set; }
    }
}
