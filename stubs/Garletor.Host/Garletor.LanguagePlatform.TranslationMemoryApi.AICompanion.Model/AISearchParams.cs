// Stand-in for the AI companion API's search request: the segment pair, its neighbours, the prompt and connection
// chosen in the editor and where the search was started.
using MideLix.BcmLite;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
    public class AISearchParams
    {
        public DocumentFragment SegmentPair { get; set; }

        public Document ContextSegmentPairs { get; set; }

        public Prompt Prompt { get; set; }

        public Connection Connection { get; set; }

        public SearchTriggerSource TriggerSource { get; set; }
    }
}
