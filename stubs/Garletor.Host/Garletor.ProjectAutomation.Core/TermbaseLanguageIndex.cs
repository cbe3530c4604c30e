// Stand-in for the studio platform's termbase language index: a project language and the termbase index serving it.
using Garletor.Core.Globalization;

namespace Garletor.ProjectAutomation.Core
{
    public class TermbaseLanguageIndex
    {
        public CultureCode ProjectLanguage { get; set; }

        public string TermbaseIndex { get; set; }
    }
}
