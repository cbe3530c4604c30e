// Stand-in for the studio platform's project translation provider entry: the main provider and project memories.
using System.Collections.Generic;

namespace Garletor.ProjectAutomation.Core
{
    public class TranslationProviderCascadeEntry
    {
        public TranslationProviderReference MainTranslationProvider { get; set; }

        public List<TranslationProviderReference> ProjectTranslationMemories { get; } = new List<TranslationProviderReference>();
    }
}
