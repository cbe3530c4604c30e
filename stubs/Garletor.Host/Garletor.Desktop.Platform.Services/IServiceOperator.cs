// Stand-in for the studio platform's contract of the product's part that puts its services into a service context.
namespace Garletor.Desktop.Platform.Services
{
    public interface IServiceOperator
    {
        void RegisterServices(IServiceContext serviceContext);
    }
}
