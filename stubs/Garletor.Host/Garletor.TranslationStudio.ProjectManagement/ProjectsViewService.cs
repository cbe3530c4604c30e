// Stand-in for the studio's projects view service (the Projects view is not part of this stand-in).
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public class ProjectsViewService : IProjectsViewService
    {
    }
}
