/*
 * Tests the TellMe search from three sides: a view model built over a started studio that finds
 * built-in and plug-in actions and runs one, a trie-backed SearchService's rules for matching
 * query terms, and a composite provider that sends "@name" queries to a named engine and other
 * queries to the trie. The classes after the tests are plug-in types marked with provider
 * attributes: one working provider, one whose constructor throws, and a web engine that echoes the
 * query. SampleAction.Executed is static state that Execute sets and the first test reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TellMe.ProviderApi;
using MideLix.TellMe.UI.Engine;
using MideLix.TellMe.UI.Search.Implementation;
using StudioHost;
using Xunit;

namespace MideLix.TellMe.UI.Tests
{
    public class TellMeSearchTests
    {
        [Fact]
        public void SearchFindsBuiltInAndPlugInActionsAndRunsTheChosenOne()
        {
            var viewModel = Program.CreateTellMeViewModel(Studio.Start());

            // Results are read right after InputText is set, so the test relies on SearchResults
            // being updated before the setter returns.
            viewModel.InputText = "disc";
            Assert.Contains(viewModel.SearchResults, action => action.Name == "Discover TellMe Data");

            // The broken plug-in provider is skipped; the working one is searched.
            viewModel.InputText = "sample proj";
            // Assert.Single checks that exactly one action matched and returns it; "sample"
            // matches a whole keyword and "proj" is a prefix of "project".
            var found = Assert.Single(viewModel.SearchResults);
            viewModel.ExecuteSelectedAction(found);
            // Executed is static, so once set it stays true for any later test in the same
            // process.
            Assert.True(SampleAction.Executed);
        }

        [Fact]
        public void EarlierTermsMatchWholeKeywordsTheLastAPrefixAndResultsIntersect()
        {
            var openProject = new SampleAction("Open project", "open", "project");
            var openFile = new SampleAction("Open file", "open file");
            var service = new SearchService(new Trie<AbstractTellMeAction>(new Node<AbstractTellMeAction>()));
            service.Populate(new AbstractTellMeAction[] { openProject, openFile });

            // "ope" is the only term, so it is also the last and matches as a prefix; the expected
            // order is the order the actions were populated.
            Assert.Equal(new[] { openProject, openFile }, service.Search("ope").ToArray());
            // "open" is a whole keyword of openProject and "pro" prefixes its "project" keyword,
            // so openProject is in both sets and is kept.
            Assert.Equal(new[] { openProject }, service.Search("open pro").ToArray());
            // "ope" is not the last term, so it must equal a whole keyword; none does, so the
            // result is empty even though "pro" matches.
            Assert.Empty(service.Search("ope pro"));
            // Terms intersect: "pro" reaches only openProject, and that action has no "file"
            // keyword, so nothing remains.
            Assert.Empty(service.Search("file pro"));
        }

        [Fact]
        public void AtNameQueriesGoToThatSearchEngineAndPlainOnesToTheTrie()
        {
            var loader = new TellMeSearchProviderLoader(StudioPluginManager.PluginRegistry, new TellMeProviderBuilder(
                new List<ITellMeProvider>(), Garletor.Desktop.Platform.PlatformModule.LoggerFactory));
            var root = loader.GetCompositeDataProviders();

            // "@Web" reaches the provider named "Web" although the case differs, and the engine
            // receives only "hello there", which WebSearchLoader echoes.
            Assert.Equal(new[] { "web:hello there" }, root.SearchForSuggestion("@Web hello there").Select(a => a.Name));
            // A bare "@web" gives no results, even though WebSearchLoader would answer any query
            // it received with one action.
            Assert.Empty(root.SearchForSuggestion("@web"));
            // Without "@" the query is matched against provider actions, where "sample" is a
            // keyword of SampleProvider's action.
            Assert.Equal(new[] { "Sample project" }, root.SearchForSuggestion("sample").Select(a => a.Name));
        }
    }

    public class SampleAction : AbstractTellMeAction
    {
        /// <summary>
        /// Static so a test can see that an action created inside a plug-in provider ran; no shown
        /// code resets it.
        /// </summary>
        public static bool Executed;

        public SampleAction(string name, params string[] keywords)
        {
            Name = name;
            Keywords = keywords;
        }

        public override string Category => "Tests";

        public override bool IsAvailable => true;

        public override void Execute() => Executed = true;
    }

    [TellMeProvider]
    public class SampleProvider : ITellMeProvider
    {
        public string Name => "Sample";

        /// <summary>
        /// A new action array is built on each read.
        /// </summary>
        public AbstractTellMeAction[] ProviderActions => new AbstractTellMeAction[] { new SampleAction("Sample project", "sample", "project") };
    }

    [TellMeProvider]
    public class BrokenProvider : ITellMeProvider
    {
        /// <summary>
        /// Throws on construction so the first test can check that a failing provider is skipped.
        /// </summary>
        public BrokenProvider() => throw new InvalidOperationException("broken plug-in");

        public string Name => "Broken";

        public AbstractTellMeAction[] ProviderActions => null;
    }

    [TellMeSearchProvider]
    public class WebSearchLoader : ITellMePluginLoader, ISearchDataProvider
    {
        /// <summary>
        /// Returns itself, so the loader and its search engine are the same object.
        /// </summary>
        public ISearchDataProvider InitializeProvider() => this;

        public string Name => "Web";

        public Icon ProviderIcon => null;

        /// <summary>
        /// Prefixes the query with "web:" so tests can see exactly what text reached the engine.
        /// </summary>
        public IEnumerable<ITellMeAction> SearchForSuggestion(string query) => new[] { new SampleAction("web:" + query) };

        /// <summary>
        /// Always answers with itself, whatever the query.
        /// </summary>
        public IEnumerable<ISearchDataProvider> GetProviderForQuery(string query) => new[] { this };
    }
}
