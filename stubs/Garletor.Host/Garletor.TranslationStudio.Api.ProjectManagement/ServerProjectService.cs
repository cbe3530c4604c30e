// Stand-in for the studio platform's server project service. A plain stand-in: there is no project server here, so synchronization has nothing to do.
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public class ServerProjectService : IServerProjectService, ICommuteServerManager
    {
        public ICommuteServerManager CommuteServerManager => this;

        public void StartProjectListSynchronization()
        {
        }

        public void StopProjectListSynchronization()
        {
        }
    }
}
