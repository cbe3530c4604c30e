/*
 * Fans a query out to an array of child providers and joins their suggestions in array order. A
 * child answers only if its own GetProviderForQuery returns something for the query, so the
 * children's filters decide who responds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Engine
{
	public class CompositeSearchDataProviders : ISearchDataProvider
	{
		public ISearchDataProvider[] Nodes;

		public string Name => $"CompositeProvder";
		
		public System.Drawing.Icon ProviderIcon => null;

		public IEnumerable<ITellMeAction> SearchForSuggestion(string query)
		{
			// A null Nodes array or a blank query gives no results; GetProviderForQuery itself
			// expects Nodes to be set.
			if (Nodes == null || string.IsNullOrWhiteSpace(query))
			{
				return Enumerable.Empty<ITellMeAction>();
			}

			// Children receive the trimmed query, for example "  @Docs open " becomes "@Docs
			// open".
			query = query.Trim();
			var providers = GetProviderForQuery(query);
			var actions = new List<ITellMeAction>();
			foreach (var provider in providers)
			{
				actions.AddRange(provider.SearchForSuggestion(query));
			}

			return actions;
		}


		public IEnumerable<ISearchDataProvider> GetProviderForQuery(string query)
		{
			var providers = new List<ISearchDataProvider>();

			foreach (var provider in Nodes)
			{
				if (provider.GetProviderForQuery(query).Any())
				{
					providers.Add(provider);
				}
			}

			return providers;
		}
	}
}
