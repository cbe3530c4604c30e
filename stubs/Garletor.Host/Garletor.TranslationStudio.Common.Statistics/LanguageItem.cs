// Stand-in for the studio's entry of a statistics language selector (a target language, or all of them).
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.Statistics
{
    public class LanguageItem
    {
        public LanguageItem(string name, Language language)
        {
            Name = name;
            Language = language;
        }

        /// <summary>Null for the entry that stands for all languages.</summary>
        public Language Language { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
