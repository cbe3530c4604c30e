// Stand-in for the studio platform's module contract: the bootstrapper calls Initialize on every module, then StartServices.
namespace Garletor.Platform.Interfaces.DI
{
    public interface IModule
    {
        void Initialize(IContainer container);

        void MinimumAPIFunctionality(IContainer container);

        void StartServices(IContainer container);
    }
}
