// Stand-in for the studio's project management service (no projects are opened here).
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public class ProjectManagementService : IProjectManagementService
    {
    }
}
