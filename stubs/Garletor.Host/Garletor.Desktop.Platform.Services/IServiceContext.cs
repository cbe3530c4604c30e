// Stand-in for the studio platform's service context: services registered by type, for code that has no container.
namespace Garletor.Desktop.Platform.Services
{
    public interface IServiceContext
    {
        void RegisterService<TService>(TService service);
    }
}
