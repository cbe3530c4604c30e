// Stand-in for the studio's entry of a statistics language pair selector (a language direction, or all of them).
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Statistics
{
    public class LanguagePairItem
    {
        public LanguagePairItem(string name, ILanguageDirection languageDirection)
        {
            Name = name;
            LanguageDirection = languageDirection;
        }

        /// <summary>Null for the entry that stands for all language pairs.</summary>
        public ILanguageDirection LanguageDirection { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
