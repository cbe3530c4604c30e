// Stand-in for the studio platform's TellMe provider API: a source of TellMe actions.
namespace Garletor.TellMe.ProviderApi
{
    public interface ITellMeProvider
    {
        string Name { get; }

        AbstractTellMeAction[] ProviderActions { get; }
    }
}
