/*
 * Runs the translation provider and the AI companion end to end against the HTTP server that
 * AiServerFixture runs, in the way the studio calls them. CreateProvider builds the provider
 * through its factory from serialized ProviderOptions. The API key is blanked in that state and
 * packed into a credential store instead, so the tests can show that the key comes from the store.
 * Unit wraps a document segment pair, whose source a delegate fills, in a TranslationUnit.
 * Translate sends every unit through SearchTranslationUnitsMasked and gets one SearchResults per
 * unit back, in order. The companion tests add a connection to the shared configuration singleton
 * and read the revision markup of the target that comes back.
 */
using System;
using System.Linq;
using DorneRix.Provider.AICompanion;
using DorneRix.Provider.API.Models;
using DorneRix.Provider.Model;
using DorneRix.Provider.Services;
using DorneRix.Provider.TellMe;
using DorneRix.Provider.TranslationProvider;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using MideLix.BcmLite;
using Newtonsoft.Json;
using StudioHost;
using Xunit;
using BcmSegment = MideLix.BcmLite.Segment;
using ConfirmationLevel = Garletor.Core.Globalization.ConfirmationLevel;

namespace DorneRix.Provider.Tests
{
    /// <summary>The plug-in's jobs as the studio runs them, against the stand-in AI server.</summary>
    public class ProviderTests : IClassFixture<AiServerFixture>
    {
        /// <summary>
        /// The credential is stored under this URI and the provider is created with the same URI,
        /// which is how the factory test finds the key.
        /// </summary>
        private static readonly Uri ProviderUri = new Uri("dornerix:///");
        /// <summary>
        /// xUnit gives every test of the class this one fixture instance, so the server's request
        /// log carries over from earlier tests unless it is read out first.
        /// </summary>
        private readonly AiServerFixture _server;
        /// <summary>
        /// Builds the bilingual document items (segments, text, tag pairs, placeholders, locked
        /// content) that the units are made of.
        /// </summary>
        private readonly DocumentItemFactory _items = new DocumentItemFactory();

        public ProviderTests(AiServerFixture server)
        {
            _server = server;
        }

        /// <summary>The provider as a project holds it: its state without secrets, the key in the credential store.</summary>
        private ITranslationProvider CreateProvider(bool ignoreTranslated = false, string apiKey = "test-key", string providerId = "openai", bool withPrompt = true)
        {
            // Endpoint aims the connection at the fixture's server, and providerId picks the wire
            // format. With "anthropic" the batch goes out as a single POST /v1/messages, as
            // AnthropicBatchIsAnsweredInOneRequest shows.
            var connection = new ModelConnection { Id = "c1", Name = "Stand-in", Provider = providerId, Endpoint = _server.Endpoint, Model = "model-a", ApiKey = apiKey };
            var store = new TranslationProviderCredentialStore();
            // The packed connection, key included, goes into the store. This is the only place the
            // key is written.
            store.AddCredential(ProviderUri, new TranslationProviderCredential(CredentialEnvelope.Pack(connection), true));
            // The state gets a clone with the key cleared, so the serialized options never carry
            // the secret and the provider must take it from the store.
            var stateConnection = connection.Clone();
            stateConnection.ApiKey = string.Empty;
            // Options as a project keeps them: tags included, a prompt only when withPrompt is
            // true (otherwise null), and IgnoreTranslated deciding whether locked and confirmed
            // segments are skipped.
            var state = JsonConvert.SerializeObject(new ProviderOptions
            {
                Connection = stateConnection,
                Prompt = withPrompt ? new ModelPrompt { Id = "p1", Name = "Translate", SystemText = "Keep the tone.", Text = "Translate it." } : null,
                IncludeTags = true,
                IgnoreTranslated = ignoreTranslated
            });
            return new DorneRixProviderFactory().CreateTranslationProvider(ProviderUri, state, store);
        }

        /// <summary>
        /// The target segment starts empty. Lock state and confirmation level are set on the pair's
        /// properties, and the skip test relies on them being read from there. The
        /// TranslationUnit's own en-US and de-DE segments are left empty, so the text reaches the
        /// provider only through DocumentSegmentPair.
        /// </summary>
        private TranslationUnit Unit(Action<ISegment> fill, bool locked = false, ConfirmationLevel level = ConfirmationLevel.Unspecified)
        {
            var source = _items.CreateSegment();
            fill(source);
            var pair = _items.CreateSegmentPair(source, _items.CreateSegment());
            pair.Properties.IsLocked = locked;
            pair.Properties.ConfirmationLevel = level;
            return new TranslationUnit { SourceSegment = new Garletor.LanguagePlatform.Core.Segment("en-US"), TargetSegment = new Garletor.LanguagePlatform.Core.Segment("de-DE"), DocumentSegmentPair = pair };
        }

        /// <summary>
        /// A source holding a single text run, with no tags.
        /// </summary>
        private TranslationUnit TextUnit(string text, bool locked = false, ConfirmationLevel level = ConfirmationLevel.Unspecified) =>
            Unit(s => s.Add(_items.CreateText(text)), locked, level);

        /// <summary>"Press &lt;b&gt;Save&lt;/b&gt; now&lt;br/&gt;" and locked "v2".</summary>
        private TranslationUnit TaggedUnit() => Unit(s =>
        {
            s.Add(_items.CreateText("Press "));
            // Tag pair id 1 comes back as <1>...</1> in the proposal's ToString. The ampersand
            // inside it must come back as written, as the expected proposal shows.
            var bold = _items.CreateTagPair("1", "<b>", "</b>");
            bold.Add(_items.CreateText("Save & quit"));
            s.Add(bold);
            s.Add(_items.CreateText(" now"));
            // Placeholder id 2 shows as <2/> in the proposal text.
            s.Add(_items.CreatePlaceholderTag("2", "<br/>", "\n"));
            // Locked content comes back as its text "v2" and as a tag of type LockedContent.
            var locked = _items.CreateLockedContent();
            locked.Content.Add(_items.CreateText("v2"));
            s.Add(locked);
        });

        /// <summary>
        /// Every mask entry is true, so every unit is offered for translation. The result array
        /// lines up with the units by index, and an entry is null where a unit was skipped.
        /// </summary>
        private static SearchResults[] Translate(ITranslationProvider provider, params TranslationUnit[] units) =>
            provider.GetLanguageDirection(new LanguagePair("en-US", "de-DE"))
                .SearchTranslationUnitsMasked(new SearchSettings(), units, units.Select(_ => true).ToArray());

        /// <summary>
        /// The null check turns a skipped unit into a null proposal. Single throws unless the unit
        /// got exactly one result.
        /// </summary>
        private static string Proposal(SearchResults results) => results?.Single().TranslationProposal.TargetSegment.ToString();

        [Fact]
        public void FactoryTakesTheSecretFromTheCredentialStoreNotTheState()
        {
            var provider = (DorneRixProvider)CreateProvider(apiKey: "secret-1");

            // The live connection holds the key from the store even though the state passed to the
            // factory had it blank.
            Assert.Equal("secret-1", provider.Connection.ApiKey);
            var state = provider.SerializeState();
            // Serializing the state must not leak the key.
            Assert.DoesNotContain("secret-1", state);
            Assert.Equal("Stand-in", JsonConvert.DeserializeObject<ProviderOptions>(state).Connection.Name);
            // Checked again after serializing, so writing the state must not clear the key on the
            // live connection.
            Assert.Equal("secret-1", provider.Connection.ApiKey);
        }

        [Fact]
        public void OneSegmentIsTranslatedWithItsTagsAndLockedContent()
        {
            var results = Translate(CreateProvider(), TaggedUnit());

            var target = results.Single().Single().TranslationProposal.TargetSegment;
            // The translated text echoes the source, so the expected string is the source with its
            // tags in numbered form.
            Assert.Equal("Press <1>Save & quit</1> now<2/>v2", target.ToString());
            // Tag types must come back in source order: the pair's start and end, then the
            // placeholder, then the locked content.
            Assert.Equal(new[] { TagType.Start, TagType.End, TagType.Standalone, TagType.LockedContent },
                target.Elements.OfType<Tag>().Select(t => t.Type).ToArray());
        }

        [Fact]
        public void BatchSkipsLockedAndConfirmedSegments()
        {
            // With IgnoreTranslated on, a locked unit and an approved unit get null results. A
            // Draft unit still counts as untranslated and gets a proposal.
            var results = Translate(CreateProvider(ignoreTranslated: true),
                TextUnit("Locked one", locked: true),
                TextUnit("Confirmed one", level: ConfirmationLevel.ApprovedTranslation),
                TaggedUnit(),
                TextUnit("Draft one", level: ConfirmationLevel.Draft));

            Assert.Null(results[0]);
            Assert.Null(results[1]);
            Assert.Equal("Press <1>Save & quit</1> now<2/>v2", Proposal(results[2]));
            Assert.Equal("Draft one", Proposal(results[3]));
        }

        [Fact]
        public void BatchStepsDownWhenTheWindowIsRefused()
        {
            // The server refuses requests of more than two segments.
            var results = Translate(CreateProvider(), TextUnit("One"), TextUnit("Two"), TextUnit("Three"));

            // Three units exceed the two-segment limit, so the provider must send smaller requests
            // and still return every proposal in unit order.
            Assert.Equal(new[] { "One", "Two", "Three" }, results.Select(Proposal));
        }

        [Fact]
        public void OneSegmentIsTranslatedWithNoPromptSelected()
        {
            // With no prompt in the options the provider still translates.
            var results = Translate(CreateProvider(withPrompt: false), TextUnit("One"));

            Assert.Equal("One", Proposal(results.Single()));
        }

        [Fact]
        public void BatchTranslatesUnitsThatHaveNoTargetSegmentYet()
        {
            var units = new[] { TextUnit("One"), TextUnit("Two") };
            // Units reach the provider with a null target, and a proposal is still built for each.
            foreach (var unit in units) unit.TargetSegment = null;

            Assert.Equal(new[] { "One", "Two" }, Translate(CreateProvider(), units).Select(Proposal));
        }

        [Fact]
        public void AnthropicBatchIsAnsweredInOneRequest()
        {
            // Reads out, and so discards, what earlier tests left in the shared request log.
            _server.Requests();
            var results = Translate(CreateProvider(providerId: "anthropic"), TextUnit("One"), TaggedUnit());

            Assert.Equal(new[] { "One", "Press <1>Save & quit</1> now<2/>v2" }, results.Select(Proposal));
            // Both units, one of them tagged, are answered by one request that returned 200.
            Assert.Equal(new[] { "POST /v1/messages 200" }, _server.Requests());
        }

        /// <summary>Runs the companion's search on a new connection to the AI server and returns its single unit.</summary>
        private ParagraphUnit SearchWithCompanion(BcmSegment source, BcmSegment target)
        {
            // This singleton is shared by every test, so each call adds a connection with a fresh
            // Guid id that cannot clash with earlier ones.
            var configuration = DorneRixConfigurationManagerSingletonFactory.Instance;
            var connection = new ModelConnection { Id = Guid.NewGuid().ToString(), Name = "Companion", Provider = "openai", Endpoint = _server.Endpoint, Model = "model-a", ApiKey = "test-key" };
            configuration.Configuration.Connections.Add(connection);
            var companion = new DorneRixCompanionFactory().GetAICompanion();

            // .Result blocks until the async search finishes. The connection is picked by the id
            // of the connection added above.
            var result = companion.SearchAsync(new AISearchParams
            {
                SegmentPair = new DocumentFragment
                {
                    SourceLanguageCode = "en-US",
                    TargetLanguageCode = "de-DE",
                    SourceContent = new Paragraph(source),
                    TargetContent = new Paragraph(target),
                    Skeleton = new MideLix.BcmLite.Skeleton.FileSkeleton()
                },
                Prompt = companion.Settings.SelectedPrompt,
                Connection = new Connection { Id = connection.Id },
                TriggerSource = SearchTriggerSource.TranslateBar
            }).Result;

            // The search must return exactly one paragraph unit.
            return Assert.Single(result.Result.File.ParagraphUnits);
        }

        [Fact]
        public void CompanionSuggestsTheTranslationAsRevisionOfTheTarget()
        {
            var source = new BcmSegment("1");
            source.Add(new TextMarkup { Text = "Hello world" });
            var target = new BcmSegment("1");
            target.Add(new TextMarkup { Text = "Hallo world" });
            var unit = SearchWithCompanion(source, target);
            // Marked renders deletions as [-...-] and insertions as [+...+]. Only the first word
            // differs, so only it is replaced and " world" is kept.
            Assert.Equal("[-Hallo-][+Hello+] world", AiProvider.Marked(unit.Target));
            // The suggested target is marked with the origin type "nmt".
            Assert.Equal("nmt", unit.SegmentPairs.Single().Target.TranslationOrigin.OriginType);
        }

        /// <summary>The target "a &lt;1&gt;bold&lt;/1&gt; c" against a translation without the tag pair: only the tags are deleted.</summary>
        [Theory]
        [InlineData("a bold c", "a [-<1></1>-]bold[--] c")]
        [InlineData("a new bold c", "a [-<1></1>-][+new +]bold[--] c")]
        public void CompanionKeepsTextOutOfTheDeletedTagPair(string translation, string expected)
        {
            // The translation has no tags. The target holds "bold" inside tag pair 1, so the diff
            // deletes the pair's markers and keeps its text. In the second case the extra word is
            // inserted before "bold".
            var source = new BcmSegment("1");
            source.Add(new TextMarkup { Text = translation });
            var target = new BcmSegment("1");
            target.Add(new TextMarkup { Text = "a " });
            var bold = new TagPair(1);
            bold.Add(new TextMarkup { Text = "bold" });
            target.Add(bold);
            target.Add(new TextMarkup { Text = " c" });
            var unit = SearchWithCompanion(source, target);
            Assert.Equal(expected, AiProvider.Marked(unit.Target));
        }

        [Fact]
        public void TellMeFindsTheActionsByTheirKeywords()
        {
            // Each assignment to InputText is followed at once by a check of SearchResults, so
            // each check sees the results for the keywords just set.
            var viewModel = Program.CreateTellMeViewModel(Studio.Start());

            viewModel.InputText = "dornerix documentation";
            Assert.Contains(viewModel.SearchResults, a => a is DocumentationAction);
            viewModel.InputText = "community forum";
            Assert.Contains(viewModel.SearchResults, a => a is AppStoreForumAction);
            viewModel.InputText = "copilot settings";
            Assert.Contains(viewModel.SearchResults, a => a is ProviderSettingsAction);
        }
    }
}
