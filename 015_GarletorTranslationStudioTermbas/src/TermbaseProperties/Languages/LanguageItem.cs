using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.Languages;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Languages
{
    /// <summary>
    /// Represents a language row in the languages grid
    /// </summary>
    public class LanguageItem
    {
        /// <summary>
        /// Language code of this row.
        /// </summary>
        public string LanguageCode { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Primary language and sublanguage are kept as separate values.
        /// </summary>
        public PrimaryLanguages PrimaryLanguage { get; set; }
        public SubLanguages SubLanguage { get; set; }
    }
}
