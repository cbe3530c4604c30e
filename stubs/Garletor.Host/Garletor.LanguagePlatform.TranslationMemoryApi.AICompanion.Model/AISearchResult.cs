// Stand-in for the AI companion API's search result: a document of suggested segments.
using MideLix.BcmLite;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
    public class AISearchResult
    {
        public Document Result { get; set; }
    }
}
