// Stand-in for the studio platform's project management service: the projects, the current one.
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IProjectManagementService
    {
        IProject[] Projects { get; }

        IProject CurrentProject { get; }

        IProjectsProvider ProjectsProvider { get; }
    }
}
