// Stand-in for the studio platform's termbase language.
using Garletor.Core.Globalization;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface ILanguage
    {
        CultureCode Locale { get; }
    }
}
