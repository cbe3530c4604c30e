// Stand-in for the studio platform's server project list synchronization.
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface ICommuteServerManager
    {
        void StartProjectListSynchronization();

        void StopProjectListSynchronization();
    }
}
