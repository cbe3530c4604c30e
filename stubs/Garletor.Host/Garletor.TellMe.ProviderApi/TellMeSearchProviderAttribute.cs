// Stand-in for the studio platform's TellMe provider API: marks a plug-in's ITellMePluginLoader, a search engine of its own.
using Garletor.Core.PluginFramework;

namespace Garletor.TellMe.ProviderApi
{
    public class TellMeSearchProviderAttribute : ExtensionAttribute
    {
    }
}
