// Stand-in for the studio's project management service contract.
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IProjectManagementService
    {
    }
}
