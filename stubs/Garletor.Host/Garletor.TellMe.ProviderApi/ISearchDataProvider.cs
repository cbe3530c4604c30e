// Stand-in for the studio platform's TellMe provider API: a search engine over TellMe actions.
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TellMe.ProviderApi
{
    public interface ISearchDataProvider
    {
        string Name { get; }

        Icon ProviderIcon { get; }

        IEnumerable<ITellMeAction> SearchForSuggestion(string query);

        IEnumerable<ISearchDataProvider> GetProviderForQuery(string query);
    }
}
