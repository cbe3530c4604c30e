// Stand-in for the studio platform's language direction.
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
    public interface ILanguageDirection
    {
        Language SourceLanguage { get; }
        Language TargetLanguage { get; }
    }
}
