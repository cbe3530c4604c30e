// Stand-in for the studio platform's server project service.
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IServerProjectService
    {
        ICommuteServerManager CommuteServerManager { get; }
    }
}
