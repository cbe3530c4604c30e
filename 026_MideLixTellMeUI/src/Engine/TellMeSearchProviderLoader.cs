/*
 * Builds the composite provider the view model searches. The default loader's provider comes
 * first, followed by one provider per registered TellMe search provider extension. Each is wrapped
 * in a conditional provider with its own query specification. Every call creates new plugin
 * loaders and providers.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Services;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Engine
{
	public class TellMeSearchProviderLoader : ITellMeSearchProvider
	{
		private readonly IPluginRegistry _pluginRegistry;
		private readonly ITellMePluginLoader _defaultTellMePluginLoader;

		public TellMeSearchProviderLoader(IPluginRegistry pluginRegistry, ITellMePluginLoader defaultTellMePluginLoader)
		{
			_pluginRegistry = pluginRegistry;
			_defaultTellMePluginLoader = defaultTellMePluginLoader;
		}

		public ISearchDataProvider GetCompositeDataProviders()
		{
			var compositeProvider = new CompositeSearchDataProviders();
			var providers = new List<ISearchDataProvider>();

			// Added first, so its suggestions lead the combined list.
			var defaultProvider = _defaultTellMePluginLoader.InitializeProvider();
			providers.Add(GetConditionalProvider(defaultProvider));

			var extensionPoint = _pluginRegistry.GetExtensionPoint<TellMeSearchProviderAttribute>();
			foreach (var ext in extensionPoint.Extensions)
			{
				// An exception from CreateInstance, the cast or InitializeProvider propagates out
				// of this method and no composite is returned.
				var pluginLoader = (ITellMePluginLoader) ext.CreateInstance();
				var dataProvider = pluginLoader.InitializeProvider();
				var conditionalProvider = GetConditionalProvider(dataProvider);
				ApiUsageTracker.TrackEvent($"{nameof(TellMeSearchProviderLoader)}.{nameof(GetCompositeDataProviders)}", ext.ExtensionType.FullName);
				providers.Add(conditionalProvider);
			}

			// Nodes is assigned only after the list is complete; the composite returns nothing
			// while Nodes is null.
			compositeProvider.Nodes = providers.ToArray();
			return compositeProvider;
		}

		private ISearchDataProvider GetConditionalProvider(ISearchDataProvider dataProvider)
		{
			return new ConditionalSearchDataProvider
			{
				TruthProcessor = dataProvider,
				Specification = new SearchQuerySpecification()
			};
		}
	}
}
