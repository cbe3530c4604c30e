/*
 * Builds a new search provider on each call: an empty root node wrapped in a trie, a search
 * service over that trie, and an engine that also gets the plugin registry, the injected providers
 * and a logger.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.PluginManagement;
using Microsoft.Extensions.Logging;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Search.Implementation
{
    public class TellMeProviderBuilder : ITellMePluginLoader
    {
        private readonly IList<ITellMeProvider> _tellMeDataProviders;
        private readonly ILoggerFactory _loggerFactory;

        public TellMeProviderBuilder(IList<ITellMeProvider> tellMeDataProviders, ILoggerFactory loggerFactory)
        {
            _tellMeDataProviders = tellMeDataProviders;
            _loggerFactory = loggerFactory;
        }

        public ISearchDataProvider InitializeProvider()
        {
            var root = new Node<AbstractTellMeAction>();
            var trie = new Trie<AbstractTellMeAction>(root);
            var searchService = new SearchService(trie);

            var engine = new TrieSearchEngine(searchService, StudioPluginManager.PluginRegistry, _tellMeDataProviders,
                _loggerFactory.CreateLogger<TrieSearchEngine>());
            // The engine is filled before it is returned, so callers receive one that can already
            // answer searches.
            engine.PopulateTrieSearchEngineData();

            return engine;
        }
    }
}
