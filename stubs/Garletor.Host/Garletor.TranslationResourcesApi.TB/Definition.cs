// Stand-in for the studio's terminology API: what a termbase holds (its languages).
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.TB
{
    public class Definition
    {
        public Definition(IEnumerable<DefinitionLanguage> languages)
        {
            Languages = new List<DefinitionLanguage>(languages);
        }

        public IList<DefinitionLanguage> Languages { get; }
    }
}
