// Stand-in for the language platform's search result: a found translation unit, its score and the proposal.
namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class SearchResult
    {
        public SearchResult(TranslationUnit memoryTranslationUnit)
        {
            MemoryTranslationUnit = memoryTranslationUnit;
        }

        public TranslationUnit MemoryTranslationUnit { get; }

        public ScoringResult ScoringResult { get; set; }

        public TranslationUnit TranslationProposal { get; set; }
    }
}
