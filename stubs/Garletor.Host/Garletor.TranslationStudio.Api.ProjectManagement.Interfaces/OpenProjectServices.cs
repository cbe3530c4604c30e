// Stand-in for the studio platform's service that opens a project file: it finds the project of that name among the known projects.
using System;
using System.IO;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Interfaces
{
    public class OpenProjectServices : IOpenProjectServices
    {
        private readonly IProjectsProvider _projectsProvider;

        public OpenProjectServices(IProjectsProvider projectsProvider)
        {
            _projectsProvider = projectsProvider;
        }

        public void OpenSpecificProject(string projectFilePath, out IProject project)
        {
            var name = Path.GetFileNameWithoutExtension(projectFilePath);
            project = _projectsProvider.GetAllProjects().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            Console.WriteLine("Open project " + projectFilePath + ": " + (project?.Name ?? "not found"));
        }
    }
}
