// Stand-in for the studio's project management module: registers the projects view service, the projects (read from ProjectsProvider.ProjectsFilePath), opening and packaging, and the file command collections other modules append to.
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi.Implementation;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public class ProjectManagementModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<IProjectsViewService, ProjectsViewService>(Lifestyle.Singleton);
            container.Register<IProjectsProvider, ProjectsProvider>(Lifestyle.Singleton);
            container.Register<IProjectManagementService, ProjectManagementService>(Lifestyle.Singleton);
            container.Register<IServerProjectService, ServerProjectService>(Lifestyle.Singleton);
            container.Register<IOpenProjectServices, OpenProjectServices>(Lifestyle.Singleton);
            container.Register<IPackagingService, PackagingService>(Lifestyle.Singleton);
            container.InitCollectionRegistration<IManagerFileMenuBarCommand>();
            container.InitCollectionRegistration<IManagerFileMenuCommand>();
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }
    }
}
