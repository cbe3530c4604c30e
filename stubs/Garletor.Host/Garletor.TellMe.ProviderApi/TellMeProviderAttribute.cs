// Stand-in for the studio platform's TellMe provider API: marks a plug-in's ITellMeProvider.
using Garletor.Core.PluginFramework;

namespace Garletor.TellMe.ProviderApi
{
    public class TellMeProviderAttribute : ExtensionAttribute
    {
    }
}
