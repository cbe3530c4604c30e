// Stand-in for the studio's projects view service contract.
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IProjectsViewService
    {
    }
}
