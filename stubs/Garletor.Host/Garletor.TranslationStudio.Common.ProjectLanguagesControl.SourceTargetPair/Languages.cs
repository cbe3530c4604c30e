// Stand-in for the studio's source and target language pair of a language pair control.
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair
{
    public class Languages
    {
        public Languages(Language sourceLanguage, Language targetLanguage)
        {
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
        }

        public Language SourceLanguage { get; }

        public Language TargetLanguage { get; }

        public override string ToString() => SourceLanguage + " > " + TargetLanguage;
    }
}
