/*
 * Answers a translation editor's masked search over a set of translation units by sending segment
 * XML to a configured AI service and turning each returned translation back into a draft proposal.
 * SearchTranslationUnitsMasked blocks on ProcessTasks, which picks one of two paths. When at least
 * two units in the mask are translatable, ProcessBatch hands their indices to a BatchSession that
 * calls back through the IBatchTranslator members. Otherwise each translatable unit goes through
 * GetSearchResults on its own, concurrently. The batch callbacks share the units, the results
 * array, a per-window prompt context and a per-window source XML map; a one-slot semaphore allows
 * only one batch at a time to hold that state. Each proposal's target is rebuilt from visitor
 * elements by BuildTargetSegment, and storing units is not supported.
 */
using DorneRix.Provider.API.Abstractions;
using DorneRix.Provider.API.Implementations;
using DorneRix.Provider.API.Batching;
using DorneRix.Provider.Model;
using DorneRix.Provider.Prompting;
using DorneRix.Provider.Services;
using DorneRix.Provider.Translation;
using DorneRix.Drarovex.Terminology.API.Model;
using NLog;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace DorneRix.Provider.TranslationProvider
{
    public class DorneRixProviderLanguageDirection : ITranslationProviderLanguageDirection, IBatchTranslator
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Drives the batch windows and calls back into this instance through IBatchTranslator; one
        /// session is shared by all batches on this direction.
        /// </summary>
        private readonly BatchSession _batchSession = new BatchSession();
        /// <summary>
        /// One slot, so a second ProcessBatch waits until the first has finished and cleared the
        /// shared batch fields below.
        /// </summary>
        private readonly SemaphoreSlim _batchGate = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Set only while a batch runs: the caller's unit array, and the results array the
        /// callbacks write into by original unit index.
        /// </summary>
        private TranslationUnit[] _batchUnits;
        private SearchResults[] _batchResults;
        /// <summary>
        /// Prompt context shared by every unit of the current window; CommitWindowUnit clones it
        /// per unit.
        /// </summary>
        private TranslationContext _windowShared;
        /// <summary>
        /// Source XML sent for each unit index of the current window; replaced at the start of each
        /// TranslateWindowAsync.
        /// </summary>
        private Dictionary<int, string> _windowSourceXmlByUnit;

        /// <summary>
        /// The provider is cast with "as", so anything other than a DorneRixProvider leaves
        /// DorneRixTranslationProvider null, and the search paths dereference it without a check.
        /// </summary>
        public DorneRixProviderLanguageDirection(ITranslationProvider translationProvider, LanguagePair languagePair)
        {
            TranslationProvider = translationProvider;
            DorneRixTranslationProvider = translationProvider as DorneRixProvider;
            SourceLanguage = languagePair.SourceCulture;
            TargetLanguage = languagePair.TargetCulture;
            CanReverseLanguageDirection = false;

            FileTypeManager = DefaultFileTypeManager.CreateInstance(true);
        }

        private IFileTypeManager FileTypeManager { get; }
        public ITranslationProvider TranslationProvider { get; }
        private DorneRixProvider DorneRixTranslationProvider { get; }

        public CultureCode SourceLanguage { get; }

        public CultureCode TargetLanguage { get; }

        public bool CanReverseLanguageDirection { get; }

        /// <summary>
        /// This overload and the other non-masked search overloads return null; only
        /// SearchTranslationUnitsMasked produces proposals.
        /// </summary>
        public SearchResults SearchSegment(SearchSettings settings, Segment segment)
        {
            return null;
        }

        public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
        {
            return null;
        }

        public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
        {
            return null;
        }

        public SearchResults SearchText(SearchSettings settings, string segment)
        {
            return null;
        }

        public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
        {
            return null;
        }

        public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
        {
            return null;
        }

        public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
        {
            try
            {
                // The async pipeline runs on the thread pool and this thread waits for it. This
                // keeps its awaits from needing the caller's synchronization context while that
                // thread is blocked. Exceptions are logged and rethrown unchanged.
                var result = Task.Run(() => ProcessTasks(translationUnits, mask)).GetAwaiter().GetResult();
                return result;
            }
            catch (Exception ex)
            {
                _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(SearchTranslationUnitsMasked), ex);
                throw;
            }
        }

        /// <summary>
        /// Batching is chosen once two indices pass CanTranslate. Because of CanTranslate's special
        /// cases, the mask [true, false] counts 2 (index 0 by value, index 1 by the length-2 rule)
        /// and batches. The mask [false, false] counts 1 and does not. A null mask never batches.
        /// </summary>
        private bool ShouldBatch(bool[] mask)
        {
            if (mask == null)
            {
                return false;
            }

            var translatable = 0;
            for (var i = 0; i < mask.Length; i++)
            {
                if (CanTranslate(mask, i) && ++translatable > 1)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Translates all units in the batch
        /// </summary>
        private async Task<SearchResults[]> ProcessTasks(TranslationUnit[] translationUnits, bool[] mask)
        {
            if (ShouldBatch(mask))
            {
                return await ProcessBatch(translationUnits, mask);
            }

            // Non-batch path: each translatable unit gets its own request. Untranslatable units
            // are left null but can serve as context for later units.
            var results = new SearchResults[translationUnits.Length];
            var tasks = new List<Task<SearchTaskResults>>();
            var includeContext = DorneRixTranslationProvider.ProviderOptions.IncludeContextSegments;
            var precedingContext = new List<ContextSegment>();

            for (int i = 0; i < translationUnits.Length; i++)
            {
                bool translate = CanTranslate(mask, i);

                if (!translate)
                {
                    results[i] = null;

                    // Only units outside the mask become context. Each is added in order, so a
                    // unit sees context from the untranslatable units before it.
                    if (includeContext)
                    {
                        var contextSegment = BuildContextSegment(translationUnits[i]);

                        if (contextSegment != null)
                        {
                            precedingContext.Add(contextSegment);
                        }
                    }

                    continue;
                }

                var currentTU = translationUnits[i];
                // The list is copied, so later additions to precedingContext do not reach requests
                // already started. The task is not awaited here, so all requests run at once.
                var response = GetSearchResults(currentTU, i, new List<ContextSegment>(precedingContext));
                tasks.Add(response);
            }

            // Each task carries its unit's index, so results land in their original slots whatever
            // order the tasks finish in.
            var searchTaskResults = await Task.WhenAll(tasks);

            foreach (var result in searchTaskResults)
            {
                results[result.Index] = result?.SearchResults;
            }

            return results;
        }

        /// <summary>
        /// Returns an empty SearchTaskResults for locked segments and for confirmed segments when
        /// IgnoreTranslated is set. For a target this provider wrote earlier, it returns that
        /// target as a proposal without a service call. Otherwise it sends one translate request,
        /// and each returned unit becomes a proposal at the configured match value.
        /// </summary>
        private async Task<SearchTaskResults> GetSearchResults(TranslationUnit translationUnit, int index, List<ContextSegment> contextSegments)
        {
            if (translationUnit.DocumentSegmentPair?.Properties?.IsLocked == true)
            {
                return new SearchTaskResults();
            }

            var visitor = new SegmentVisitor();
            // The document source is cloned before visiting, so collecting text, XML and tag flags
            // cannot change the live segment.
            var sourceSegment = translationUnit.DocumentSegmentPair?.Source.Clone() as ISegment;
            visitor.VisitSegment(sourceSegment);
            var sourceText = visitor.Text;
            var sourceXml = visitor.GetXml(DorneRixTranslationProvider.ProviderOptions.IncludeTags);
            var hasXmlTags = visitor.HasXmlTags;
            var hasLockedTags = visitor.HasLockedTags;
            // The target's elements come back through tagMappings and are used only by the
            // cached-result branch below to rebuild the existing target.
            var targetXml = GetTargetXml(translationUnit, out var tagMappings);
            var searchResults = new SearchResults { SourceSegment = translationUnit.SourceSegment.Duplicate() };

            // Reuses an existing target only when its origin system equals this plugin's name and
            // its confirmation level is past draft and not rejected. The target's own elements are
            // returned as a draft proposal and no request is sent.
            if (DorneRixTranslationProvider.ProviderOptions.UseCachedResults && !DorneRixTranslationProvider.ProviderOptions.IgnoreTranslated)
            {
                var originSystem = translationUnit.DocumentSegmentPair?.Properties?.TranslationOrigin?.OriginSystem ?? string.Empty;

                if (originSystem == PluginResources.DorneRixProvider_Name && translationUnit.DocumentSegmentPair?.Target != null &&
                    translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.Unspecified &&
                    translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.Draft &&
                    translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.RejectedTranslation &&
                    translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.RejectedSignOff)
                {
                    var tu = new TranslationUnit
                    {
                        SourceSegment = translationUnit.SourceSegment.Duplicate(),
                        TargetSegment = BuildTargetSegment(tagMappings),
                        Origin = TranslationUnitOrigin.Nmt,
                        ConfirmationLevel = ConfirmationLevel.Draft
                    };

                    var mi = new SearchResult(tu)
                    {
                        ScoringResult = new ScoringResult { BaseScore = DorneRixTranslationProvider.ProviderOptions.TranslationMatchValue },
                        TranslationProposal = tu
                    };

                    searchResults.Add(mi);

                    return new SearchTaskResults
                    {
                        SearchResults = searchResults,
                        Index = index
                    };
                }
            }

            // The nullable comparisons are all true when DocumentSegmentPair or its properties are
            // null. So with IgnoreTranslated on, a unit without document properties is skipped
            // like a confirmed one.
            if (DorneRixTranslationProvider.ProviderOptions.IgnoreTranslated &&
                translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.Unspecified &&
                translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.Draft &&
                translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.RejectedSignOff &&
                translationUnit.DocumentSegmentPair?.Properties?.ConfirmationLevel != ConfirmationLevel.RejectedTranslation)
            {
                // Skip translation unit, leave as is
                return new SearchTaskResults();
            }

            List<TermEntry> terms = null;

            // Terminology is looked up with the plain source text, not the XML. An empty
            // TermbaseUri disables the lookup, but a malformed one makes the Uri constructor
            // throw.
            if (DorneRixTranslationProvider.ProviderOptions.UseTerminologyProvider &&
                !string.IsNullOrEmpty(DorneRixTranslationProvider.ProviderOptions.TermbaseUri))
            {
                var uri = new Uri(DorneRixTranslationProvider.ProviderOptions.TermbaseUri);
                terms = DorneRixTranslationProvider.TerminologyProvider.GetTermEntries(
                    uri,
                    DorneRixTranslationProvider.ProviderOptions.TermbaseMaxResultCount,
                    DorneRixTranslationProvider.ProviderOptions.TermbaseMinimumMatchValue,
                    SourceLanguage,
                    TargetLanguage,
                    sourceText);
            }

            var context = new TranslationContext
            {
                SourceLanguage = SourceLanguage?.Name,
                TargetLanguage = TargetLanguage?.Name,
                Mode = DorneRixTranslationProvider.ProviderOptions.Mode,
                SourceXml = sourceXml,
                TargetXml = targetXml,
                IncludeTranslation = DorneRixTranslationProvider.ProviderOptions.IncludeTranslation,
                PromptModel = DorneRixTranslationProvider.Connection.Model,
                PromptName = DorneRixTranslationProvider.ProviderOptions.Prompt?.Name,
                SystemInstructions = DorneRixTranslationProvider.ProviderOptions.Prompt?.SystemText,
                HasXmlTags = hasXmlTags,
                HasLockedTags = hasLockedTags,
                PromptText = DorneRixTranslationProvider.ProviderOptions.Prompt?.Text,
                IncludeComment = false,
                SegmentPair = translationUnit.DocumentSegmentPair,
                TermEntries = terms,
                ContextSegments = contextSegments,
                SourceSegment = translationUnit.SourceSegment?.Duplicate(),
                TargetSegment = translationUnit.TargetSegment?.Duplicate()
            };

            // The request is a clone, so the context built above and the request that is sent are
            // separate objects.
            var request = context.Clone() as ITranslationContext;

            using var cts = new CancellationTokenSource();

            // The connection is mapped to a transport descriptor and config on every call. The
            // cloud transport also needs its identity applied to the config before the provider is
            // created.
            var mapped = ProviderConfigMapper.Map(DorneRixTranslationProvider.Connection);
            var descriptor = mapped.Descriptor;
            var config = mapped.Config;

            if (descriptor.Transport == Transport.DrarovexCloud)
            {
                DrarovexCloudIdentity.ApplyTo(config);
            }

            var aiRequest = TranslationContextMapper.MapTranslate(request, descriptor.Transport);
            // The shared response cache is passed only when UseCachedResults is set; otherwise the
            // provider gets null.
            var cache = DorneRixTranslationProvider.ProviderOptions.UseCachedResults ? AIProviderFactory.GetSharedCache() : null;
            AIResponse aiResponse;

            using (var aiProvider = AIProviderFactory.Create(descriptor, config, cache))
            {
                aiResponse = await aiProvider.TranslateAsync(aiRequest, cts.Token);
            }

            var translationResult = AIResponseAdapter.ToTranslationResult(aiResponse);

            // An empty unit list is treated the same as no result, so the caller gets an empty
            // SearchTaskResults rather than a SearchResults with no entries.
            if (translationResult?.Units?.Count == 0)
            {
                translationResult = null;
            }

            if (translationResult == null)
            {
                return new SearchTaskResults();
            }

            if (translationResult?.Units == null)
            {
                return new SearchTaskResults();
            }

            // Each returned unit becomes its own proposal on the same SearchResults. Several units
            // in one response therefore give several proposals for this segment.
            foreach (var item in translationResult?.Units)
            {
                var translation = item.Translation;
                var translationUnit2 = BuildTranslationUnit(request, translation);

                var mi = new SearchResult(translationUnit2)
                {
                    ScoringResult = new ScoringResult { BaseScore = DorneRixTranslationProvider.ProviderOptions.TranslationMatchValue },
                    TranslationProposal = translationUnit2
                };

                searchResults.Add(mi);
            }

            var searchTaskResults = new SearchTaskResults
            {
                SearchResults = searchResults,
                Index = index
            };

            return searchTaskResults;
        }

        /// <summary>
        /// Returns the existing target's XML and, through elements, its visitor elements. Both are
        /// null when the document has no target.
        /// </summary>
        private string GetTargetXml(TranslationUnit translationUnit, out List<Element> elements)
        {
            var target = translationUnit.DocumentSegmentPair?.Target;

            if (target != null)
            {
                var visitor = new SegmentVisitor();
                visitor.VisitSegment(target);

                string xml = visitor.GetXml(DorneRixTranslationProvider.ProviderOptions.IncludeTags);

                elements = visitor.Elements;

                return xml;
            }

            elements = null;

            return null;
        }

        /// <summary>
        /// Returns null for a unit with no document source or with whitespace-only source text. The
        /// target XML stays null when the target is missing or blank, so a context entry may carry
        /// a source only.
        /// </summary>
        private ContextSegment BuildContextSegment(TranslationUnit translationUnit)
        {
            var source = translationUnit?.DocumentSegmentPair;
            if (source?.Source == null) return null;

            var includeXml = DorneRixTranslationProvider.ProviderOptions.IncludeTags;

            var sourceVisitor = new SegmentVisitor();
            sourceVisitor.VisitSegment(source.Source);
            if (string.IsNullOrWhiteSpace(sourceVisitor.Text)) return null;

            var sourceXml = sourceVisitor.GetXml(includeXml);

            string targetXml = null;
            if (source.Target != null)
            {
                var targetVisitor = new SegmentVisitor();
                targetVisitor.VisitSegment(source.Target);
                if (!string.IsNullOrWhiteSpace(targetVisitor.Text))
                {
                    targetXml = targetVisitor.GetXml(includeXml);
                }
            }

            return new ContextSegment
            {
                SourceXml = sourceXml,
                TargetXml = targetXml
            };
        }

        /// <summary>
        /// Applies the lock and IgnoreTranslated rules from GetSearchResults before batching. The
        /// cached-result shortcut is not checked here, so such units enter the batch.
        /// </summary>
        private bool IsExcludedFromBatch(TranslationUnit tu)
        {
            if (tu.DocumentSegmentPair?.Properties?.IsLocked == true)
            {
                return true;
            }

            if (DorneRixTranslationProvider.ProviderOptions.IgnoreTranslated)
            {
                var pair = tu.DocumentSegmentPair;
                if (pair?.Properties?.ConfirmationLevel != ConfirmationLevel.Unspecified
                    && pair?.Properties?.ConfirmationLevel != ConfirmationLevel.Draft
                    && pair?.Properties?.ConfirmationLevel != ConfirmationLevel.RejectedTranslation
                    && pair?.Properties?.ConfirmationLevel != ConfirmationLevel.RejectedSignOff)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Excluded and untranslatable units keep null results. The batch session fills the
        /// remaining slots through the IBatchTranslator callbacks, which write into this same
        /// results array.
        /// </summary>
        private async Task<SearchResults[]> ProcessBatch(TranslationUnit[] units, bool[] mask)
        {
            var results = new SearchResults[units.Length];
            var batchable = new List<int>();

            for (int i = 0; i < units.Length; i++)
            {
                if (!CanTranslate(mask, i) || IsExcludedFromBatch(units[i]))
                {
                    results[i] = null;
                    continue;
                }

                batchable.Add(i);
            }

            // Waiting before the fields are set keeps two concurrent searches from overwriting
            // each other's units and results.
            await _batchGate.WaitAsync().ConfigureAwait(false);
            try
            {
                _batchUnits = units;
                _batchResults = results;
                try
                {
                    await _batchSession.RunBatchAsync(
                        batchable,
                        DorneRixTranslationProvider.ProviderOptions.IncludeContextSegments,
                        this);
                }
                finally
                {
                    // Cleared even when the session throws, so a later batch cannot read this
                    // batch's units, results or window state.
                    _batchUnits = null;
                    _batchResults = null;
                    _windowShared = null;
                    _windowSourceXmlByUnit = null;
                }
            }
            finally
            {
                _batchGate.Release();
            }

            return results;
        }

        /// <summary>
        /// Builds one request for all units of a window. Each unit is sent with its source XML,
        /// optional terms and a short id, and the shared prompt carries the window's context. Units
        /// with no source or blank text are set to null and left out. An exception while mapping or
        /// calling the service is logged and reported as HardFailure instead of being thrown.
        /// </summary>
        async Task<BatchWindowResult> IBatchTranslator.TranslateWindowAsync(
            IReadOnlyList<int> unitIndices, IReadOnlyList<BatchContextSegment> context)
        {
            var options = DorneRixTranslationProvider.ProviderOptions;
            var terminologyOn = options.UseTerminologyProvider
                && !string.IsNullOrEmpty(options.TermbaseUri);
            var termbaseUri = terminologyOn ? new Uri(options.TermbaseUri) : null;

            var items = new List<BatchTranslationItem>();
            var requested = new List<BatchWindowItem>();
            var sourceXmlById = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            _windowSourceXmlByUnit = new Dictionary<int, string>();

            // Both new maps are keyed per window. _windowSourceXmlByUnit is replaced here, so
            // CommitWindowUnit must be called for this window before the next
            // TranslateWindowAsync.
            foreach (var originalIndex in unitIndices)
            {
                var sourceSegment = _batchUnits[originalIndex].DocumentSegmentPair?.Source;
                if (sourceSegment == null)
                {
                    _batchResults[originalIndex] = null;
                    continue;
                }

                var visitor = new SegmentVisitor();
                visitor.VisitSegment(sourceSegment);
                var sourceText = visitor.Text;

                if (string.IsNullOrWhiteSpace(sourceText))
                {
                    _batchResults[originalIndex] = null;
                    continue;
                }

                var sourceXml = visitor.GetXml(options.IncludeTags);

                List<TermEntry> terms = null;
                if (terminologyOn)
                {
                    terms = DorneRixTranslationProvider.TerminologyProvider.GetTermEntries(
                        termbaseUri,
                        options.TermbaseMaxResultCount,
                        options.TermbaseMinimumMatchValue,
                        SourceLanguage,
                        TargetLanguage,
                        sourceText);
                }

                // Ids are positions among the items actually sent, not unit indices. Example:
                // window [4, 7, 9] where unit 7 is blank sends ids "1" for unit 4 and "2" for unit
                // 9.
                var id = (items.Count + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);

                items.Add(new BatchTranslationItem
                {
                    Id = id,
                    SourceXml = sourceXml,
                    Terms = terms
                });

                requested.Add(new BatchWindowItem(originalIndex, id));
                sourceXmlById[id] = sourceXml;
                // Kept by unit index so CommitWindowUnit can put the same source XML back into
                // each unit's request.
                _windowSourceXmlByUnit[originalIndex] = sourceXml;
            }

            // Every unit in the window was skipped (locked / already translated)
            // Leave them untouched instead of ladder-ing into a pile of single calls.
            if (items.Count == 0)
            {
                return BatchWindowResult.AllSkipped();
            }

            // Holds only the prompt fields shared by the window. Segment pair, source, target and
            // source XML are filled per unit in CommitWindowUnit. It is not reset when a window is
            // all skipped.
            _windowShared = new TranslationContext
            {
                SourceLanguage = SourceLanguage?.Name,
                TargetLanguage = TargetLanguage?.Name,
                Mode = options.Mode,
                SystemInstructions = options.Prompt?.SystemText,
                PromptText = options.Prompt?.Text,
                PromptName = options.Prompt?.Name,
                PromptModel = DorneRixTranslationProvider.Connection.Model,
                IncludeComment = false,
                ContextSegments = ToContextSegments(context)
            };

            try
            {
                var mapped = ProviderConfigMapper.Map(DorneRixTranslationProvider.Connection);
                var descriptor = mapped.Descriptor;
                var config = mapped.Config;

                if (descriptor.Transport == Transport.DrarovexCloud)
                {
                    DrarovexCloudIdentity.ApplyTo(config);
                }

                // The batch request is built from the shared context plus the item list, in the
                // form required by the mapped transport.
                var aiRequest = TranslationContextMapper.MapBatchTranslate(_windowShared, items, descriptor.Transport);
                var cache = options.UseCachedResults ? AIProviderFactory.GetSharedCache() : null;

                AIResponse aiResponse;
                using (var cts = new CancellationTokenSource())
                using (var aiProvider = AIProviderFactory.Create(descriptor, config, cache))
                {
                    aiResponse = await aiProvider.TranslateAsync(aiRequest, cts.Token);
                }

                var result = AIResponseAdapter.ToTranslationResult(aiResponse);

                var units = result?.Units?.ConvertAll(u => new BatchUnit
                {
                    Id = u?.Id,
                    Translation = u?.Translation
                });

                // The requested index-to-id pairs, the returned units and the sent source XML by
                // id all go to BatchWindowResult, which decides the outcome for the window.
                return BatchWindowResult.Translated(requested, units, sourceXmlById);
            }
            catch (Exception ex)
            {
                _logger.Warn("Batch window of {count} failed, laddering down. {@ex}", items.Count, ex);
                return BatchWindowResult.HardFailure();
            }
        }

        /// <summary>
        /// Turns one translation from the current window into a proposal and stores it at the
        /// unit's original index, replacing any earlier value. It relies on _windowShared and
        /// _windowSourceXmlByUnit from the last window that sent items.
        /// </summary>
        void IBatchTranslator.CommitWindowUnit(int unitIndex, string translation)
        {
            var tu = _batchUnits[unitIndex];
            var request = (ITranslationContext)_windowShared.Clone();
            request.SegmentPair = tu.DocumentSegmentPair;
            request.SourceSegment = tu.SourceSegment.Duplicate();
            request.TargetSegment = tu.TargetSegment?.Duplicate();
            // A unit missing from the window map leaves sourceXml null, and the request is built
            // without source XML.
            _windowSourceXmlByUnit.TryGetValue(unitIndex, out var sourceXml);
            request.SourceXml = sourceXml;

            var translationUnit = BuildTranslationUnit(request, translation);
            var results = new SearchResults
            {
                SourceSegment = tu.SourceSegment.Duplicate()
            };

            results.Add(new SearchResult(translationUnit)
            {
                ScoringResult = new ScoringResult { BaseScore = DorneRixTranslationProvider.ProviderOptions.TranslationMatchValue },
                TranslationProposal = translationUnit
            });

            _batchResults[unitIndex] = results;
        }

        /// <summary>
        /// Falls back to the single-unit path with the batch context. Lock, IgnoreTranslated and
        /// cached-result rules apply again, and a skipped unit stores null.
        /// </summary>
        async Task IBatchTranslator.TranslateSingleAsync(int unitIndex, IReadOnlyList<BatchContextSegment> context)
        {
            var single = await GetSearchResults(_batchUnits[unitIndex], unitIndex, ToContextSegments(context));
            _batchResults[unitIndex] = single?.SearchResults;
        }

        /// <summary>
        /// Returns the unit's source XML, or null when the source is missing or blank, using the
        /// same IncludeTags setting as the requests.
        /// </summary>
        string IBatchTranslator.GetCarrySource(int unitIndex)
        {
            return ExtractSourceXml(_batchUnits[unitIndex]);
        }

        /// <summary>
        /// A null context list yields an empty list, so requests always get a non-null
        /// ContextSegments.
        /// </summary>
        private static List<ContextSegment> ToContextSegments(IReadOnlyList<BatchContextSegment> context)
        {
            var segments = new List<ContextSegment>();

            if (context != null)
            {
                foreach (var ctx in context)
                {
                    segments.Add(new ContextSegment
                    {
                        SourceXml = ctx.SourceXml,
                        TargetXml = ctx.TargetXml
                    });
                }
            }

            return segments;
        }

        private string ExtractSourceXml(TranslationUnit tu)
        {
            var source = tu.DocumentSegmentPair?.Source;
            if (source == null) return null;

            var visitor = new SegmentVisitor();
            visitor.VisitSegment(source);
            if (string.IsNullOrWhiteSpace(visitor.Text)) return null;

            return visitor.GetXml(DorneRixTranslationProvider.ProviderOptions.IncludeTags);
        }

        /// <summary>
        /// A null mask makes every index untranslatable. A one-element mask is always translatable.
        /// In a two-element mask, index 1 is always translatable and index 0 follows its flag.
        /// Longer masks follow their flags.
        /// </summary>
        private static bool CanTranslate(bool[] mask, int index)
        {
            var canTranslate = false;

            if (mask != null && (mask[index] || mask.Length == 1))
            {
                canTranslate = true;
            }
            else if (!canTranslate && mask != null && mask.Length == 2 && index == 1)
            {
                canTranslate = true;
            }

            return canTranslate;
        }

        /// <summary>
        /// request.SegmentPair must be non-null. Its source supplies the tag mappings, and its
        /// target, or a clone of the source when there is no target, is the segment updated with
        /// the translation.
        /// </summary>
        private TranslationUnit BuildTranslationUnit(ITranslationContext request, string translation)
        {
            var sourceVisitor = new SegmentVisitor();
            sourceVisitor.VisitSegment(request.SegmentPair.Source);

            var tagMappings = sourceVisitor.TagMappings;
            var segmentVisitor = new SegmentVisitor();
            // Both segments are cloned, so updating with the translation never changes the
            // document's own source or target.
            var updatedTargetSegment = request.SegmentPair?.Target?.Clone() as ISegment ?? request.SegmentPair?.Source?.Clone() as ISegment;
            var updatedSegment = segmentVisitor.UpdateSegment(updatedTargetSegment, translation, tagMappings) as ISegment;
            segmentVisitor.VisitSegment(updatedSegment);
            var updatedElements = segmentVisitor.Elements;
            var tu = new TranslationUnit
            {
                SourceSegment = request.SourceSegment.Duplicate(),
                Origin = DorneRixTranslationProvider.ProviderOptions.TranslationOriginType == "tm" ? TranslationUnitOrigin.TM : TranslationUnitOrigin.Nmt,
                ConfirmationLevel = ConfirmationLevel.Draft,
                TargetSegment = BuildTargetSegment(updatedElements)
            };
            // The resource id comes from the new unit's hash code with an empty Guid.
            tu.ResourceId = new PersistentObjectToken(tu.GetHashCode(), Guid.Empty);

            return tu;
        }

        /// <summary>
        /// Rebuilds a target segment in TargetLanguage from visitor elements, and returns an empty
        /// one for null input. Outside locked content, text, placeholders and tag pairs become Text
        /// or Tag items. Inside locked content, each element's text form is buffered until the
        /// outermost locked close. Example: [Text "a", LockedOpen, Text "b", LockedOpen, Text "c",
        /// LockedClose, LockedClose, Text "d"] gives Text "a", one locked tag with text "bc", then
        /// Text "d".
        /// </summary>
        private Segment BuildTargetSegment(List<Element> updatedElements)
        {
            var tagStack = new Stack<Element>();
            var text = string.Empty;
            var segment = new Segment(TargetLanguage);

            if (updatedElements == null)
            {
                return segment;
            }

            foreach (var e in updatedElements)
            {
                // tagStack.Count > 0 means the walk is inside locked content. The text then joins
                // the buffer instead of becoming its own Text item.
                if (e is ElementText elementText)
                {
                    if (tagStack.Count > 0)
                    {
                        text += elementText.Text;
                    }
                    else
                    {
                        segment.Add(new Text(elementText.Text));
                    }
                }
                else if (e is ElementGenericPlaceholder elementGenericPlaceholder)
                {
                    if (tagStack.Count > 0)
                    {
                        text += elementGenericPlaceholder.TextEquivalent;
                    }
                    else
                    {
                        segment.Add(new Text(elementGenericPlaceholder.TextEquivalent));
                    }
                }
                else if (e is ElementPlaceholder elementPlaceholder)
                {
                    if (tagStack.Count > 0)
                    {
                        text += elementPlaceholder.TagContent;
                    }
                    else
                    {
                        // Standalone placeholders take their anchor from the element, unlike tag
                        // pairs below, which parse it from TagId.
                        Tag tag = new Tag
                        {
                            Anchor = elementPlaceholder.Anchor,
                            TagID = e.TagId,
                            Type = TagType.Standalone,
                            TextEquivalent = elementPlaceholder.TextEquivalent
                        };

                        segment.Add(tag);
                    }
                }
                else if (e is ElementTagPair elementTagPair)
                {
                    if (tagStack.Count > 0)
                    {
                        text += elementTagPair.TagContent;
                    }
                    else
                    {
                        // The anchor is TagId read as a number, or 0 when TagId is not numeric.
                        // For example, "12" gives 12 and "x1" gives 0.
                        bool isAnchor1 = int.TryParse(e.TagId, System.Globalization.NumberStyles.Any, new System.Globalization.NumberFormatInfo(), out int anchor1);

                        var tag = new Tag
                        {
                            Anchor = isAnchor1 ? anchor1 : 0,
                            TagID = e.TagId,
                            Type = elementTagPair.Type == Element.TagType.TagOpen ? TagType.Start : TagType.End,
                            TextEquivalent = elementTagPair.TagContent
                        };

                        segment.Add(tag);
                    }
                }
                else if (e is ElementLocked lockedContent)
                {
                    // Nested locked opens push too. Only the close at depth 1 emits a tag, so
                    // inner locked content merges into the outer tag's text.
                    if (lockedContent.Type == Element.TagType.TagOpen)
                    {
                        tagStack.Push(lockedContent);
                    }
                    else
                    {
                        // Adding the locked Tag together with a possible text equivalent
                        if (tagStack.Count == 1)
                        {
                            bool isAnchor2 = int.TryParse(e.TagId, System.Globalization.NumberStyles.Any, new System.Globalization.NumberFormatInfo(), out int anchor2);

                            var tag = new Tag
                            {
                                Anchor = isAnchor2 ? anchor2 : 0,
                                TagID = e.TagId,
                                Type = TagType.LockedContent,
                                TextEquivalent = text
                            };

                            segment.Add(tag);
                            text = string.Empty;
                        }

                        // A locked close with no open before it makes Pop throw
                        // InvalidOperationException. An open with no close drops its buffered text
                        // at the end.
                        tagStack.Pop();
                    }
                }
            }

            return segment;
        }

        /// <summary>
        /// This direction cannot store units: this and every other add or update method throws
        /// NotSupportedException.
        /// </summary>
        public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
        {
            throw new NotSupportedException();
        }

        public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
        {
            throw new NotSupportedException();
        }
    }
}
