// Stand-in for the studio platform's module contract: a module that also hands types to the plug-ins' container.
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Platform.Interfaces.API
{
    public interface IPublicExporterModule
    {
        void RegisterPublicTypes(IContainer internalContainer, IPluginContainer pluginContainer);
    }
}
