using DorneRix.Provider.Interfaces;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using MideLix.BcmLite;  // BCM-light (Document, Paragraph/ParagraphUnits, Segment, etc.)
using System.Collections.Generic;                                   // Lists, IEnumerable
using System.Linq;                                                  // LINQ (Where/Any/FirstOrDefault)
using DorneRix.Drarovex.Terminology.API.Model;
using DorneRix.Provider.Model;
using DorneRix.Provider.Extensions;
using DorneRix.Provider.Translation;
using DorneRix.Provider.Prompting;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Implementations;
using SegmentComparer.Structure;
using DorneRix.Drarovex.Terminology.API;                             // TerminologyProvider (API implementation)

using ProviderContext = DorneRix.Provider.Translation.ITranslationContext;

namespace DorneRix.Provider.Services
{
    /// <summary>
    /// Builds an AI translation suggestion for one segment pair as a document of paragraph units
    /// that show the proposed change against the current target. Every exit path returns a
    /// document; an empty document means no suggestion.
    /// </summary>
    public class AIAssistantSearchService : IAIAssistantSearchService
    {
        private readonly IConfigurationManager _configurationManager;
        private readonly LiteSegmentExtractorService _segmentExtractor;
        private readonly LiteSegmentVisitor _segmentVisitor;
        private readonly TranslationContextBuilder _contextBuilder;
        private readonly AISettings _aiSettings;

        #region constructors
        public AIAssistantSearchService(IConfigurationManager configurationManager, AISettings aiSettings)
        {
            _configurationManager = configurationManager;
            _segmentExtractor = new LiteSegmentExtractorService();
            _segmentVisitor = new LiteSegmentVisitor();
            _contextBuilder = new TranslationContextBuilder();
            _aiSettings = aiSettings;
        }
        #endregion constructors

        /// <summary>
        /// Prompt and connection are looked up again by id through the configuration manager, so
        /// the values saved there win over the copies carried in the search params.
        /// </summary>
        public async Task<AISearchResult> SearchAsync(AISearchParams searchParams)
        {
            var segmentPair = searchParams.SegmentPair;
            var currentPrompt = _configurationManager.GetPrompt(searchParams.Prompt.Id);
            var currentConnection = _configurationManager.GetConnection(searchParams.Connection.Id);

            // Extract text from BCM-Lite segments (fast, lightweight).
            var source = _segmentExtractor.Extract(segmentPair.SourceContent as MideLix.BcmLite.MarkupDataContainer, _configurationManager.AIProviderSettings.IncludeTags);
            var target = _segmentExtractor.Extract(segmentPair.TargetContent as MideLix.BcmLite.MarkupDataContainer, _configurationManager.AIProviderSettings.IncludeTags);

            // The same file object is filled with paragraph units later and is the one wrapped in
            // the returned document. The skeleton is shared so that comment definitions added for
            // this result stay valid against the segment.
            var file = new MideLix.BcmLite.File { Skeleton = searchParams.SegmentPair.Skeleton };
            var output = new AISearchResult
            {
                Result = new Document(System.Guid.NewGuid().ToString(), segmentPair.SourceLanguageCode, segmentPair.TargetLanguageCode, file)
            };

            // Locked segments, and already confirmed segments when IgnoreTranslated is on, return
            // the empty document before any terminology lookup or service call is made.
            if (!ShouldTranslate(target))
            {
                return output;
            }

            // Terminology lookup.
            var termEntries = await GetTerms(segmentPair, source.Text, _configurationManager.AIProviderSettings.TermbaseMaxResultCount);

            // Build context segments from neighbouring paragraphs (lightweight BCM-Lite path).
            var contextSegments = BuildContextSegments(
                searchParams.ContextSegmentPairs,
                _configurationManager.AIProviderSettings.IncludeTags);

            // Build the provider-neutral translation context.
            var translationContext = _contextBuilder.Build(
                segmentPair,
                source,
                target,
                currentPrompt,
                currentConnection,
                termEntries,
                _configurationManager.AIProviderSettings.IncludeTranslation,
                contextSegments);

            // A null context means the builder had nothing to send, so no request is made.
            if (translationContext == null)
            {
                return output;
            }

            var sourceCulture = new Garletor.Core.Globalization.CultureCode(translationContext.SourceLanguage);
            var targetCulture = new Garletor.Core.Globalization.CultureCode(translationContext.TargetLanguage);

            // The translate bar always calls the service, whatever the auto-translate setting.
            // Other triggers call it only when auto-translate is on.
            if (searchParams.TriggerSource == SearchTriggerSource.TranslateBar)
            {
                var searchResponse = await GetTranslationAsync(currentConnection, translationContext);
                if (searchResponse == null)
                {
                    return output;
                }

                // This helper's return value is not used. Its effect is the paragraph units it
                // adds to the file.
                CreateAndAssignTranslatedSegments(source, target, termEntries, file, searchResponse, sourceCulture, targetCulture);

                // This document is built without the target language code, unlike the empty one
                // above. It holds only the paragraph units added for units that produced a
                // compared segment.
                var result = new AISearchResult
                {
                    Result = new Document(System.Guid.NewGuid().ToString(), segmentPair.SourceLanguageCode, file)
                };
                return result;
            }
            else if (!_aiSettings.AutoTranslateEnabled)
            {
                // Lookup bar trigger with autotranslate disabled: only cached results are used
                if (searchParams.TriggerSource == SearchTriggerSource.LookupBar)
                {
                    var searchResponse = GetCacheItem(currentConnection, translationContext);
                    if (searchResponse == null)
                    {
                        return output;
                    }

                    CreateAndAssignTranslatedSegments(source, target, termEntries, file, searchResponse, sourceCulture, targetCulture);

                    var result = new AISearchResult
                    {
                        Result = new Document(System.Guid.NewGuid().ToString(), segmentPair.SourceLanguageCode, file)
                    };
                    return result;
                }
                else
                {
                    return output;
                }
            }
            else
            {
                // Full API path
                var response = await GetTranslationAsync(currentConnection, translationContext);
                if (response == null)
                {
                    return output;
                }

                CreateAndAssignTranslatedSegments(source, target, termEntries, file, response, sourceCulture, targetCulture);

                var result = new AISearchResult
                {
                    Result = new Document(System.Guid.NewGuid().ToString(), segmentPair.SourceLanguageCode, file)
                };
                return result;
            }
        }

        /// <summary>
        /// Adds one paragraph unit to the file for each returned unit that yields a compared
        /// segment. Nothing is added when either extracted segment is null.
        /// </summary>
        private List<TranslationItemResult> CreateAndAssignTranslatedSegments(SegmentExtractionResult sourceExtracted, SegmentExtractionResult targetExtracted, List<TermEntry> termEntries, MideLix.BcmLite.File file, ITranslationResult response, Garletor.Core.Globalization.CultureCode sourceCulture, Garletor.Core.Globalization.CultureCode targetCulture)
        {
            var translationItemResults = new List<TranslationItemResult>();

            // Defensive: must have both BCM-light segments to proceed
            if (sourceExtracted.Segment == null || targetExtracted.Segment == null)
            {
                return translationItemResults;
            }

            // One source paragraph is built here and shared as the source side of every unit added
            // in the loop.
            var paragraph = new Paragraph(sourceExtracted.Segment);
            var segmentStateBuilder = new LiteSegmentStateBuilder(_segmentVisitor);
            var comparer = new LiteSegmentComparerService();
            var segmentProcessor = new LiteSegmentProcessorService();

            foreach (var unit in response.Units)
            {
                var translationItemResult = new TranslationItemResult();

                // Apply translated content and set selected state flags — all on BCM-light Segment objects.
                var translatedSegment = segmentStateBuilder.UpdateSegment(sourceExtracted.Segment, targetExtracted.Segment, unit.Translation);
                translationItemResult.Segment = translatedSegment;

                // The result item is already created but is not recorded when the segment update
                // fails. The next unit is still processed.
                if (translatedSegment == null) continue;

                // Merge terms returned by the AI with the terminology provider's base terms
                var unitTerms = MergeReturnedTerms(termEntries, unit.Terms, sourceCulture, targetCulture);

                // The comparison reads the original and updated elements that the builder holds
                // after the UpdateSegment call above, so this must run after that call for the
                // same unit.
                var comparedSegment = BuildComparedSegment(segmentStateBuilder, comparer, segmentProcessor, sourceExtracted.Segment.SegmentNumber, unitTerms);
                // A comment is attached only when the unit has comment text and the file has a
                // skeleton.
                var comment = AddComment(comparedSegment, unit.Comment, file.Skeleton ?? null);
                translationItemResult.Comment = comment;
                translationItemResults.Add(translationItemResult);

                // Stamp translation origin on the compared segment
                AddSegmentOrigin(targetExtracted.Segment, comparedSegment);

                // Only add paragraph units where there is an actual diff, otherwise the paragraph will show in the AI Assistant with no diff
                if (comparedSegment != null)
                {
                    file.ParagraphUnits.Add(new ParagraphUnit(paragraph, new Paragraph(comparedSegment)));
                }
            }

            return translationItemResults;
        }
        /// <summary>
        /// Turns the builder's before and after elements into one segment that carries revisions
        /// and term annotations. The IncludeTags setting decides whether tags take part in the
        /// diff.
        /// </summary>
        private Segment BuildComparedSegment(LiteSegmentStateBuilder segmentStateBuilder, LiteSegmentComparerService comparer, LiteSegmentProcessorService segmentProcessor, string segmentNumber, List<TermEntry> termEntries)
        {
            // Generate comparison result using text-comparison libraries (not Studio APIs)
            var comparisonResult = comparer.GetComparisonResult(segmentStateBuilder.OriginalElements, segmentStateBuilder.UpdatedElements, _configurationManager.AIProviderSettings.IncludeTags);

            // Process segment with comparison result - creates revisions, comments, and terminology annotations
            var comparedSegment = segmentProcessor.ProcessSegment(comparisonResult, segmentNumber, termEntries, segmentStateBuilder.TagMappings);
            return comparedSegment;
        }

        /// <summary>
        /// Merges per-segment terms returned by the AI with the terminology provider's base term
        /// entries, so the source-side terms are highlighted/annotated in the AI Assistant.
        /// Only returned terms whose source text is not already covered are added, so a term is a
        /// candidate at most once. Terms without a usable target are skipped.
        /// </summary>
        private static List<TermEntry> MergeReturnedTerms(List<TermEntry> baseTerms, List<TransUnitTerm> returned, Garletor.Core.Globalization.CultureCode sourceCulture, Garletor.Core.Globalization.CultureCode targetCulture)
        {
            // Copies the list first so the caller's base terms are never changed. A null base list
            // gives an empty start.
            var merged = new List<TermEntry>(baseTerms ?? new List<TermEntry>());
            if (returned == null || returned.Count == 0) return merged;

            // local function: is this source text already covered by an existing entry?
            bool Covered(string sourceText) =>
                merged.Any(e => string.Equals(e?.Text, sourceText, System.StringComparison.OrdinalIgnoreCase));

            foreach (var term in returned)
            {
                if (term == null || string.IsNullOrWhiteSpace(term.Source) || string.IsNullOrWhiteSpace(term.Target)) continue;
                if (Covered(term.Source.Trim())) continue;

                var source = term.Source.Trim();
                var target = term.Target.Trim();
                var status = string.IsNullOrWhiteSpace(term.Status) ? null : term.Status.Trim();
                // Forbidden, Deprecated and Superseded statuses all set IsForbidden. Only
                // Preferred sets IsPreferred, and any other status sets neither.
                var forbidden = status != null && (string.Compare(status, "Forbidden", System.StringComparison.InvariantCultureIgnoreCase) == 0
                                                || string.Compare(status, "Deprecated", System.StringComparison.InvariantCultureIgnoreCase) == 0
                                                || string.Compare(status, "Superseded", System.StringComparison.InvariantCultureIgnoreCase) == 0);
                var preferred = status != null && string.Compare(status, "Preferred", System.StringComparison.InvariantCultureIgnoreCase) == 0;

                var targetEntry = new TermEntry
                {
                    Language = targetCulture,
                    Text = target,
                    Translation = target,
                    Source = source,
                    Status = status,
                    IsForbidden = forbidden,
                    IsPreferred = preferred,
                };
                // The entry follows the base-term shape: a source-language entry with the target
                // entry as its only child term.
                merged.Add(new TermEntry
                {
                    Language = sourceCulture,
                    Text = source,
                    Terms = new List<TermEntry> { targetEntry },
                });
            }

            return merged;
        }

        private string AddComment(Segment comparedSegment, string comment, MideLix.BcmLite.Skeleton.FileSkeleton skeleton)
        {
            if (string.IsNullOrEmpty(comment)) return null;

            // defensive check: skeleton may be null if not present in the supplied document
            if (skeleton is null)
            {
                return null;
            }

            // Picks the smallest positive id not yet used in the skeleton. For example, if ids 1,
            // 2 and 4 are taken, 3 is chosen, so a new comment never reuses the definition of an
            // existing one.
            var commentDefitinitionId = 1;
            while (skeleton.CommentDefinitions.Any(commendDefinition => commendDefinition.Id == commentDefitinitionId))
            {
                commentDefitinitionId++;
            }

            var newCommentDefinition = new MideLix.BcmLite.Skeleton.CommentDefinition(commentDefitinitionId)
            {
                Text = comment
            };
            var newCommentContainer = new MideLix.BcmLite.Annotations.CommentContainer(commentDefitinitionId);

            // The container refers to the definition only by id, so both must be added with the
            // same id.
            comparedSegment.Add(newCommentContainer);
            skeleton.CommentDefinitions.Add(newCommentDefinition);

            return comment;
        }

        private ITranslationResult GetCacheItem(ModelConnection currentConnection, ProviderContext translationContext)
        {
            var (descriptor, config) = ProviderConfigMapper.Map(currentConnection);

            // Unlike the live path, cloud identity is applied here only when already signed in. A
            // cache read does not need sign-in.
            if (descriptor.Transport == Transport.DrarovexCloud && DrarovexCloudIdentity.IsSignedIn)
            {
                DrarovexCloudIdentity.ApplyTo(config);
            }

            var aiRequest = TranslationContextMapper.MapTranslate(translationContext, descriptor.Transport);
            // Without UseCachedResults no cache is passed, so a cache lookup has no store to read
            // from.
            var cache = _configurationManager.AIProviderSettings.UseCachedResults
                ? AIProviderFactory.GetSharedCache()
                : null;

            AIResponse aiResponse;
            using (var aiProvider = AIProviderFactory.Create(descriptor, config, cache))
            {
                aiResponse = aiProvider.GetCacheItem(aiRequest, default);
            }

            var translationResult = AIResponseAdapter.ToTranslationResult(aiResponse);
            // An empty unit list gives null. A null result passes through as null, because the
            // check is null, not equal to zero.
            if (translationResult?.Units?.Count == 0)
            {
                return null;
            }
            return translationResult;
        }

        private async Task<ITranslationResult> GetTranslationAsync(ModelConnection currentConnection, ProviderContext translationContext)
        {
            var (descriptor, config) = ProviderConfigMapper.Map(currentConnection);
            // For this transport, cloud identity is always applied before a live request, even
            // when the user is not signed in.
            if (descriptor.Transport == Transport.DrarovexCloud)
            {
                DrarovexCloudIdentity.ApplyTo(config);
            }

            var aiRequest = TranslationContextMapper.MapTranslate(translationContext, descriptor.Transport);
            var cache = _configurationManager.AIProviderSettings.UseCachedResults
                ? AIProviderFactory.GetSharedCache()
                : null;

            AIResponse aiResponse;
            using (var aiProvider = AIProviderFactory.Create(descriptor, config, cache))
            {
                aiResponse = await aiProvider.TranslateAsync(aiRequest, default);
            }

            var translationResult = AIResponseAdapter.ToTranslationResult(aiResponse);
            if (translationResult?.Units?.Count == 0)
            {
                return null;
            }
            return translationResult;
        }

        private void AddSegmentOrigin(Segment original, Segment updated)
        {
            var originalOrigin = original.TranslationOrigin;

            // The existing target origin object is reused and changed in place, not copied. Its
            // match percent, type and system are replaced by the values for the AI result.
            var aiOrigin = originalOrigin ?? new TranslationOrigin();
            aiOrigin.MatchPercent = _configurationManager.AIProviderSettings.TranslationMatchValue;
            aiOrigin.OriginType = "nmt";
            aiOrigin.OriginSystem = PluginResources.DorneRixProvider_Name;
            updated.TranslationOrigin = aiOrigin;
        }

        private async Task<List<TermEntry>> GetTerms(DocumentFragment fragment, string text, int termsCount)
        {
            // When the terminology provider is off, an empty list is returned, so the later merge
            // uses only the terms returned by the AI.
            if (_configurationManager.AIProviderSettings.UseTerminologyProvider == false)
            {
                return new List<TermEntry>();
            }

            var terminologyProvider = new TerminologyProvider();
            var terminologyService = new TerminologyService(terminologyProvider);
            var termEntries = await terminologyService.GetTermEntries(fragment, text, termsCount);
            return termEntries;
        }

        /// <summary>
        /// Determines if a segment should be translated based on user settings and segment state.
        /// Configuration check is done first to fail fast if translation is disabled globally.
        /// </summary>
        /// <param name="extractedSegment">The extraction result containing the segment and its properties</param>
        /// <returns>True if the segment should be translated, false otherwise</returns>
        private bool ShouldTranslate(SegmentExtractionResult extractedSegment)
        {
            // Check configuration first - fail fast if ignoring translated segments
            if (_configurationManager.AIProviderSettings.IgnoreTranslated)
            {
                // Only translate if confirmation level indicates untranslated or rejected content
                var confirmationLevel = extractedSegment.Segment.ConfirmationLevel;
                // Only these four levels count as untranslated. Translated, approved or signed-off
                // segments are skipped while IgnoreTranslated is on.
                var isUntranslatedOrNew =
                    confirmationLevel == ConfirmationLevel.Unspecified ||
                    confirmationLevel == ConfirmationLevel.Draft ||
                    confirmationLevel == ConfirmationLevel.RejectedTranslation ||
                    confirmationLevel == ConfirmationLevel.RejectedSignOff;

                if (!isUntranslatedOrNew)
                {
                    return false;
                }
            }

            // Don't translate locked segments
            if (extractedSegment.Segment.IsLocked)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds context segments from the neighbouring paragraphs in the supplied context document.
        /// Source/target text is extracted using the lightweight BCM-Lite visitor, keeping this path
        /// consistent with the main segment extraction.
        /// </summary>
        /// <param name="contextDocument">The Document provided in the search parameters (ContextSegmentPairs)</param>
        /// <param name="includeTags">Whether inline/XML tags should be included in the extracted text</param>
        /// <returns>Context segments in document order, or an empty list if none available</returns>
        private static List<ContextSegment> BuildContextSegments(Document contextDocument, bool includeTags)
        {
            var results = new List<ContextSegment>();

            var paragraphUnits = contextDocument?.File?.ParagraphUnits;
            if (paragraphUnits == null)
            {
                return results;
            }

            foreach (var paragraphUnit in paragraphUnits)
            {
                if (paragraphUnit?.SegmentPairs == null)
                {
                    continue;
                }

                foreach (var pair in paragraphUnit.SegmentPairs)
                {
                    // Use the lightweight BCM-Lite visitor.
                    var sourceText = ExtractSegmentXml(pair?.Source, includeTags, out var hasText);
                    // A pair whose source has no visible text is left out of the context
                    // completely. A target without text is sent as null rather than as empty XML.
                    if (!hasText){ continue; }

                    var targetText = ExtractSegmentXml(pair?.Target, includeTags, out var targetHasText);
                    results.Add(new ContextSegment
                    {
                        SourceXml = sourceText,
                        TargetXml = targetHasText ? targetText : null
                    });
                }
            }

            return results;
        }

        /// <summary>
        /// Extracts XML text from a BCM-light Segment using the lightweight LiteSegmentVisitor.
        /// </summary>
        /// <param name="segment">BCM-light Segment to extract text from</param>
        /// <param name="includeTags">Whether inline tags should be included</param>
        /// <param name="hasText">Set to true if the extracted text is non-empty</param>
        private static string ExtractSegmentXml(Segment segment, bool includeTags, out bool hasText)
        {
            hasText = false;
            if (segment == null) return null;

            var visitor = new LiteSegmentVisitor();
            visitor.VisitSegment(segment);
            // hasText checks the plain visitor result, while the returned value is the XML form. A
            // tag-only segment can therefore give XML but still report no text.
            hasText = !string.IsNullOrWhiteSpace(visitor.Result);
            return visitor.GetXml(includeTags);
        }
    }
}
