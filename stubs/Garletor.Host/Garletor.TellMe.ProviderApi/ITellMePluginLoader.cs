// Stand-in for the studio platform's TellMe provider API: builds a search engine ready to answer queries.
namespace Garletor.TellMe.ProviderApi
{
    public interface ITellMePluginLoader
    {
        ISearchDataProvider InitializeProvider();
    }
}
