// Stand-in for the translation provider API: one language direction of a provider, which the studio searches.
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public interface ITranslationProviderLanguageDirection
    {
        ITranslationProvider TranslationProvider { get; }

        CultureCode SourceLanguage { get; }

        CultureCode TargetLanguage { get; }

        bool CanReverseLanguageDirection { get; }

        SearchResults SearchSegment(SearchSettings settings, Segment segment);

        SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments);

        SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask);

        SearchResults SearchText(SearchSettings settings, string segment);

        SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit);

        SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits);

        /// <summary>Searches the units whose mask entry is true; the others' results stay null.</summary>
        SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask);

        ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings);

        ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings);

        ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings);

        ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask);

        ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask);

        ImportResult UpdateTranslationUnit(TranslationUnit translationUnit);

        ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits);
    }
}
