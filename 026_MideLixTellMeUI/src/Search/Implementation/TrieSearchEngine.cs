/*
 * Provider named TrieSearchEngine that answers plain queries from one search service index.
 * PopulateTrieSearchEngineData must run before searching. It adds actions from the injected
 * internal providers, then from every TellMe provider extension in the plugin registry. Queries
 * are lowercased before lookup, and GetProviderForQuery always offers this engine itself, leaving
 * routing to whatever wraps it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Services;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Search.Implementation
{
	public class TrieSearchEngine : ISearchDataProvider
	{
		private readonly ILogger<TrieSearchEngine> _log;
		private readonly IPluginRegistry _pluginRegistry;
		private readonly ISearchService<AbstractTellMeAction> _searchService;
		private readonly IList<ITellMeProvider> _tellMeDataProviders;

		public TrieSearchEngine(ISearchService<AbstractTellMeAction> searchService,IPluginRegistry pluginRegistry, IList<ITellMeProvider> tellMeDataProviders, ILogger<TrieSearchEngine> log)
		{
			_searchService = searchService;
			_pluginRegistry = pluginRegistry;
			_tellMeDataProviders = tellMeDataProviders;
			_log = log;
		}

		public void PopulateTrieSearchEngineData()
		{
			LoadInternalProviders();
			LoadPluginProviders();
		}

		public IEnumerable<ITellMeAction> SearchForSuggestion(string query)
		{
			// Lowercases with the invariant culture, so "Open" and "OPEN" search alike; a null
			// query throws here.
			return _searchService.Search(query.ToLowerInvariant()).Select(action =>
				action);
		}

		private void LoadInternalProviders()
		{
			// internal providers should not use plugin registry or any other dependency and telemetry
			foreach (var dataProvider in _tellMeDataProviders)
			{
				// Every internal provider's actions go into the same shared index.
				_searchService.Populate(dataProvider.ProviderActions);
			}
		}

		private void LoadPluginProviders()
		{
			var extensionPoint = _pluginRegistry.GetExtensionPoint<TellMeProviderAttribute>();
			foreach (var ext in extensionPoint.Extensions)
			{
				// Usage is tracked before creation is attempted, so extensions that fail to create
				// are counted too.
				ApiUsageTracker.TrackEvent($"{nameof(TrieSearchEngine)}.{nameof(PopulateTrieSearchEngineData)}", ext.ExtensionType.FullName);
				ITellMeProvider tellMeProvider = null;
				try
				{
					tellMeProvider = (ITellMeProvider) ext.CreateInstance();
				}
				catch (Exception e)
				{
					// A failing extension is logged and skipped so the remaining ones still load.
					_log.LogError(e, "Failed to create {ExtensionName} TellMe data source", ext.ExtensionType.FullName);
					continue;
				}

				if (tellMeProvider != null)
				{
					_searchService.Populate(tellMeProvider.ProviderActions);
				}
				else
				{
					// A null instance is logged and adds nothing to the index.
					_log.LogError("{ExtensionName}: TellMe data loading failed", ext.ExtensionType.FullName);
				}
			}
		}
		/// <summary>
		/// SearchQuerySpecification compares against this exact name to pick the default provider
		/// for queries without an @ prefix.
		/// </summary>
		public string Name => "TrieSearchEngine";

		public Icon ProviderIcon => ImageResources.search;

		public IEnumerable<ISearchDataProvider> GetProviderForQuery(string query)
		{
			// An iterator that yields only this engine, for any query including null.
			yield return this;
		}
	}
}
