// Stand-in for the studio platform's projects provider (the project list and the workflow).
using System;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IProjectsProvider
    {
        IProject[] GetAllProjects();

        IWorkflow Workflow { get; }

        event EventHandler ProjectsChanged;
    }
}
