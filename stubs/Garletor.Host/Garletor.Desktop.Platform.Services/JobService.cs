// Stand-in for the studio platform's background job service. A plain stand-in: no jobs are queued here.
namespace Garletor.Desktop.Platform.Services
{
    public class JobService : IJobService
    {
    }
}
