// Stand-in for the language platform's scoring of a search result.
namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class ScoringResult
    {
        public int BaseScore { get; set; }
    }
}
