/*
 * Supplies a single search provider that combines all the others.
 */
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Engine
{
	public interface ITellMeSearchProvider
	{
		ISearchDataProvider GetCompositeDataProviders();
	}
}
