// Stand-in for the studio platform's TellMe provider API: decides whether a provider answers a query.
namespace Garletor.TellMe.ProviderApi
{
    public interface ISearchSpecification
    {
        bool IsSatisfiedBy(string providerName, string query);
    }
}
