// Stand-in for the studio's project management module: registers the projects view service.
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public class ProjectManagementModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<IProjectsViewService, ProjectsViewService>(Lifestyle.Singleton);
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
