// Stand-in for the studio platform's background job service (no jobs are run through it here).
namespace Garletor.Desktop.Platform.Services
{
    public class JobService : IJobService
    {
    }
}
