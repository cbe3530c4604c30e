// Stand-in for the studio platform's project management service: the provider's projects; the current project follows the selection.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public class ProjectManagementService : IProjectManagementService
    {
        public ProjectManagementService(IProjectsProvider projectsProvider, IEventAggregator eventAggregator)
        {
            ProjectsProvider = projectsProvider;
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(e => CurrentProject = e.SelectedProjects?.FirstOrDefault());
        }

        public IProject[] Projects => ProjectsProvider.GetAllProjects();

        public IProject CurrentProject { get; set; }

        public IProjectsProvider ProjectsProvider { get; }
    }
}
