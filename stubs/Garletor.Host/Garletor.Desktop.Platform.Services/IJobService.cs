// Stand-in for the studio platform's background job service.
namespace Garletor.Desktop.Platform.Services
{
    public interface IJobService
    {
    }
}
