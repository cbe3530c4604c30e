// Stand-in for the studio platform's language direction of a project.
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    public class LanguageDirection : ILanguageDirection
    {
        public LanguageDirection(Language sourceLanguage, Language targetLanguage)
        {
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
        }

        public Language SourceLanguage { get; }

        public Language TargetLanguage { get; }
    }
}
