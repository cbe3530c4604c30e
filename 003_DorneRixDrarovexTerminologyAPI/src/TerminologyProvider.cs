/*
 * Looks up terminology for a segment of text and turns it into TermEntry objects that hold source
 * terms and their target-language translations. GetTermEntries drives the flow. It gets a provider
 * for a termbase URI and maps the source and target cultures to the provider's languages with
 * GetLanguageMapping. It then runs the provider search, rescores the hits with Searcher, and
 * builds each kept hit through GetTermResult, which calls GetTerms once for each side.
 * GetDefaultTermbaseUri reads a URI, a search depth and a minimum score from a project's termbase
 * configuration, matching the inputs GetTermEntries takes.
 */
using DorneRix.Drarovex.Terminology.API.Extensions;
using DorneRix.Drarovex.Terminology.API.Model;
using DorneRix.TerminologyScoreCalculator;
using DorneRix.TerminologyScoreCalculator.Models;
using NLog;
using Garletor.Core.Globalization;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.ProjectAutomation.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DorneRix.Drarovex.Terminology.API
{
    public class TerminologyProvider
    {
        /// <summary>
        /// Logger
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Get the terms
        /// </summary>
        public List<TermEntry> GetTermEntries(Uri termbaseUri, int maxResultsCount, int minimumMatchValue, CultureCode sourceLanguage, CultureCode targetLanguage, string segmentText)
        {
            // The name is passed to the logger so that a logged failure identifies this method.
            string methodName = nameof(GetTermEntries);
            var termEntries = new List<TermEntry>();
            // A null URI skips all lookup and returns an empty list without raising an exception.
            if (termbaseUri != null)
            {
                try
                {
                    var terminologyProvider = TerminologyProviderManager.Instance.GetTerminologyProvider(termbaseUri);
                    // A provider that cannot be obtained for the URI also yields an empty list.
                    if (terminologyProvider == null) return termEntries;

                    // The provider is initialized on first use here, because it must be ready
                    // before its languages are read and the search runs below.
                    if (!terminologyProvider.IsInitialized) terminologyProvider.Initialize();

                    // Each mapping returns the provider's culture for the project culture and
                    // hands back the matching provider language through the out parameter. When
                    // nothing matches, both are null, and the nulls are passed on to Search.
                    var sourceLanguageMapping = GetLanguageMapping(terminologyProvider, sourceLanguage?.Name, out var tbSourceLanguage);
                    var targetLanguageMapping = GetLanguageMapping(terminologyProvider, targetLanguage?.Name, out var tbTargetLanguage);

                    // maxResultsCount caps how many hits the provider is asked for, and the
                    // scoring below only sees these hits.
                    var searchResults = terminologyProvider.Search(segmentText, tbSourceLanguage, tbTargetLanguage, maxResultsCount);

                    // The provider hits are converted to scoring models and rescored against the
                    // segment text. Reading .Result blocks the current thread until the
                    // asynchronous search finishes, and any failure surfaces as an exception
                    // caught below.
                    var models = searchResults.ToScoreModels();
                    var filterResults = Searcher.SearchAsync(segmentText, models).Result;

                    // Scored results are used only when the provider returned hits; otherwise the
                    // fallback branch reads the provider's Terms list instead.
                    if (searchResults?.Count > 0)
                    {
                        // Process all terms
                        foreach (var searchResult in filterResults)
                        {
                            if (searchResult == null) continue;

                            // Check if term is relevant
                            if (!termEntries.Exists(a => a.Text == searchResult.Text) && searchResult?.Score >= minimumMatchValue)
                            {
                                // This is reached only for a text not yet collected whose score is
                                // at least minimumMatchValue. With a minimum of 70, a hit scored
                                // 69 is dropped, and a second hit with the same text is ignored.
                                // The full entry is then fetched by Id to get all its languages.
                                var entry = terminologyProvider.GetEntry(searchResult.Id);
                                var parsedEntry = GetTermResult(entry.Languages, sourceLanguageMapping, searchResult.Text, targetLanguageMapping);
                                termEntries.Add(parsedEntry);
                            }
                        }
                    }
                    else
                    {
                        // Process all terms
                        dynamic provider = terminologyProvider;
                        // Terms is resolved at runtime through dynamic. A provider without such a
                        // member throws; the catch below logs it and the list is returned still
                        // empty.
                        if (provider.Terms?.Count > 0)
                        {
                            foreach (var searchResult in provider.Terms)
                            {
                                if (searchResult == null)
                                    continue;

                                // Check if term is relevant
                                if (!termEntries.Exists(a => a.Text == searchResult.SearchText))
                                {
                                    // Unlike the scored branch, no minimum score applies here.
                                    // Each term whose SearchText is new is added, built from that
                                    // term's own languages.
                                    var parsedEntry = GetTermResult(searchResult.Languages, sourceLanguageMapping, searchResult.SearchText, targetLanguageMapping);
                                    termEntries.Add(parsedEntry);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends processing and is logged at Info level with only its
                    // message. The entries collected up to that point are still returned.
                    _logger.Info("Method: {methodName}, Message: {@message}", methodName, ex.Message);
                }
            }
            return termEntries;
        }

        /// <summary>
        /// Get a formatted term entry
        /// </summary>
        public TermEntry GetTermResult(IList<EntryLanguage> entryLanguages, CultureCode sourceLanguageMapping, string searchText, CultureCode targetLanguageMapping)
        {
            // Source-side terms are built without a Source value. Only the one whose text equals
            // searchText exactly, with case counting, supplies the status and flags.
            var sourceTerms = GetTerms(entryLanguages, sourceLanguageMapping);
            var termEntry = sourceTerms.FirstOrDefault(a => a.Text == searchText);
            // When no source term matches, Status stays null and both flags are false.
            var parsedTermEntry = new TermEntry
            {
                Language = sourceLanguageMapping,
                Text = searchText,
                Status = termEntry?.Status,
                IsPreferred = termEntry?.IsPreferred ?? false,
                IsForbidden = termEntry?.IsForbidden ?? false,
            };

            // Target terms carry the search text as their Source, which links each translation
            // back to the term it translates.
            var targetTerms = GetTerms(entryLanguages, targetLanguageMapping, parsedTermEntry.Text);
            parsedTermEntry.Terms = targetTerms;

            return parsedTermEntry;
        }

        /// <summary>
        /// Get the installed termbase from a project
        /// </summary>
        public Uri GetDefaultTermbaseUri(FileBasedProject project, out int searchDepth, out int minimumMatchValue)
        {
            // A null project or a missing configuration leaves every lookup below null, so the
            // defaults apply and null is returned.
            var termbaseConfiguration = project?.GetTermbaseConfiguration();

            // Get search settings
            searchDepth = termbaseConfiguration?.TermRecognitionOptions?.SearchDepth ?? 200; // No more than 200 hits
            // Both out values are assigned before any return. A depth of 200 hits and a score of
            // 70 are used when the options are absent.
            minimumMatchValue = termbaseConfiguration?.TermRecognitionOptions?.MinimumMatchValue ?? 70; // No less than 70 match

            // Check if any termbases are installed
            if (termbaseConfiguration?.Termbases?.Count > 0 && termbaseConfiguration.Termbases.Exists(a => a.Enabled))
            {
                // Only the first enabled termbase counts. Its settings XML is parsed to get the
                // provider URI, and any later enabled termbases are ignored.
                foreach (var termbase in termbaseConfiguration.Termbases)
                {
                    if (termbase?.Enabled ?? false)
                    {
                        var termbaseSettings = TermbaseSettings.FromXml(termbase.SettingsXML);
                        return termbaseSettings.GetProviderUri();
                    }
                }
            }
            // Reached when there is no enabled termbase.
            return null;
        }

        /// <summary>
        /// Get the project language mapping to termbase language mapping
        /// </summary>
        public CultureCode GetLanguageMapping(List<TermbaseLanguageIndex> languageIndices, CultureCode language, out string termbaseIndex)
        {
            // Get exact match
            foreach (var languageIndex in languageIndices)
            {
                // Matching runs in three full passes over the list, with stricter tests before
                // looser ones, so an exact culture match wins even when a looser match appears
                // earlier in the list. Every comparison ignores case.
                if (string.Compare(languageIndex.ProjectLanguage.CultureInfo.Name, language.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    termbaseIndex = languageIndex.TermbaseIndex; return languageIndex.ProjectLanguage;
                }
            }

            // Get match of the same region-neutral culture like "en" to "en-US"
            var regionNeutral = language.RegionNeutralName;
            // The second pass accepts an index whose culture name equals the region-neutral name,
            // e.g. an index for "en" when asked for "en-US".
            foreach (var languageIndex in languageIndices)
            {
                // Try "en" to "en-US" first
                if (string.Compare(languageIndex.ProjectLanguage.CultureInfo.Name, regionNeutral, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    termbaseIndex = languageIndex.TermbaseIndex; return languageIndex.ProjectLanguage;
                }
            }

            // The third pass compares the two-letter ISO code. Asked for "en-US", an index for
            // "en-GB" fails both earlier passes but has code "en" and matches here.
            foreach (var languageIndex in languageIndices)
            {
                // Try the two-letter language name second
                if (string.Compare(languageIndex.ProjectLanguage.CultureInfo.TwoLetterISOLanguageName, regionNeutral, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    termbaseIndex = languageIndex.TermbaseIndex; return languageIndex.ProjectLanguage;
                }
            }

            // With no match the index is null and the caller gets a null culture.
            termbaseIndex = null; return null;
        }

        /// <summary>
        /// Get the project language mapping to termbase language mapping
        /// </summary>
        public CultureCode GetLanguageMapping(ITerminologyProvider provider, CultureCode language, out ILanguage tbLanguage)
        {
            // The language list is fetched once and walked up to four times, from strictest test
            // to loosest. Within a pass, the first language that matches is returned.
            var languages = provider.GetLanguages();

            // Get exact match
            foreach (var providerLanguage in languages)
            {
                if (string.Compare(providerLanguage.Locale.Name, language.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    tbLanguage = providerLanguage; return providerLanguage.Locale;
                }
            }

            // Get match of the same region-neutral culture like "en" to "en-US"
            foreach (var providerLanguage in languages)
            {
                // Try "en" to "en-US" first
                if (string.Compare(providerLanguage.Locale.Name, language.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // The second pass accepts a provider language named exactly like the
                    // region-neutral name, e.g. "en" for "en-US".
                    tbLanguage = providerLanguage; return providerLanguage.Locale;
                }
            }

            foreach (var providerLanguage in languages)
            {
                // Try "en-GB" to "en-US" second
                if (string.Compare(providerLanguage.Locale.RegionNeutralName, language.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // The third pass accepts two cultures that share a region-neutral name, so
                    // "en-GB" matches "en-US".
                    tbLanguage = providerLanguage; return providerLanguage.Locale;
                }
            }


            foreach (var providerLanguage in languages)
            {
                // Try the two-letter language name last
                try
                {
                    // The last pass builds a CultureInfo from the locale name. A name the runtime
                    // cannot resolve throws, and the catch skips that language instead of ending
                    // the search.
                    var culture = new CultureInfo(providerLanguage.Locale.Name);
                    if (string.Compare(culture.TwoLetterISOLanguageName, language.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        tbLanguage = providerLanguage; return providerLanguage.Locale;
                    }
                }
                catch
                {
                    // do nothing
                }
            }

            // Both results are null when no pass matches.
            tbLanguage = null; return null;
        }

        /// <summary>
        /// Get the terms for a language mapping
        /// </summary>
        public List<TermEntry> GetTerms(IList<EntryLanguage> entryLanguages, CultureCode languageMapping, string source = null)
        {
            // An empty list comes back when entryLanguages is null or no language matches.
            var terms = new List<TermEntry>();
            // An exact locale match takes priority. Otherwise the first entry language that meets
            // any of the three tests, in list order, is accepted.
            var language = entryLanguages?.FirstOrDefault(a => string.Compare(a.Locale.Name, languageMapping.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                ?? entryLanguages?.FirstOrDefault(a => string.Compare(a.Locale.Name, languageMapping.Name, StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(a.Locale.Name, languageMapping.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(a.Locale.RegionNeutralName, languageMapping.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0);
            // This two-letter fallback keeps looping after a match. When several entry languages
            // qualify, the last one in the list is used, unlike the first-match rule above.
            if (language == null && entryLanguages != null)
            {
                foreach (var entryLanguage in entryLanguages)
                {
                    try
                    {
                        var culture = new CultureInfo(entryLanguage.Locale.Name);
                        if (string.Compare(culture.TwoLetterISOLanguageName, languageMapping.RegionNeutralName, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            language = entryLanguage;
                        }
                    }
                    catch
                    {
                        // do nothing
                    }
                }
            }

            if (language != null)
            {
                // Each term of the chosen language becomes one entry, and its status comes from a
                // field named "Status", found ignoring case.
                foreach (var term in language.Terms)
                {
                    var operation = term.Fields.FirstOrDefault(a => string.Compare(a.Name, "Status", StringComparison.InvariantCultureIgnoreCase) == 0);
                    var status = operation?.Value;
                    // Text and Translation both hold the term value, and Language is the requested
                    // mapping rather than the entry language's own locale. A null status leaves
                    // both flags false, because comparing null with a string returns nonzero
                    // without throwing. Forbidden, Deprecated or Superseded mark a term forbidden,
                    // and Preferred marks it preferred.
                    var parsedTerm = new TermEntry
                    {
                        Status = status, // Approved, Forbidden, Preferred etc
                        Source = source,
                        Language = languageMapping,
                        Text = term.Value,
                        Translation = term.Value,
                        IsForbidden = string.Compare(status, "Forbidden", StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(status, "Deprecated", StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(status, "Superseded", StringComparison.InvariantCultureIgnoreCase) == 0,
                        IsPreferred = string.Compare(status, "Preferred", StringComparison.InvariantCultureIgnoreCase) == 0,
                    };
                    terms.Add(parsedTerm);
                }
            }
            return terms;
        }
    }
}
