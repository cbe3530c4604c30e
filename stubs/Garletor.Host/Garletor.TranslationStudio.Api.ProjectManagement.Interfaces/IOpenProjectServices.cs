// Stand-in for the studio platform's service that opens a project file.
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Interfaces
{
    public interface IOpenProjectServices
    {
        void OpenSpecificProject(string projectFilePath, out IProject project);
    }
}
