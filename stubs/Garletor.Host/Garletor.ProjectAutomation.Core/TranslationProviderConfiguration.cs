// Stand-in for the studio platform's translation provider configuration of a project.
using System.Collections.Generic;

namespace Garletor.ProjectAutomation.Core
{
    public class TranslationProviderConfiguration
    {
        public List<TranslationProviderCascadeEntry> Entries { get; } = new List<TranslationProviderCascadeEntry>();
    }
}
