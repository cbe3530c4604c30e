/*
 * Base for WPF commands that act on a project chosen by a command parameter. Subclasses supply
 * CanExecute and Execute and can call GetSelectedProject, which matches a Guid parameter against
 * the projects the service exposes.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Commands
{
    public abstract class AbstractProjectCommand : ICommand
    {
        private readonly IProjectManagementService _projectManagementService;
        public abstract bool CanExecute(object parameter);
        public abstract void Execute(object parameter);
        protected AbstractProjectCommand(IProjectManagementService projectManagementService = null)
        {
            _projectManagementService = projectManagementService;
        }

        public event EventHandler CanExecuteChanged;
        

        /// <summary>
        /// Returns null when the parameter is not a Guid, when the service's project array is null,
        /// or when no project has that Guid.
        /// </summary>
        public IProject GetSelectedProject(object parameter)
        {
            Guid selectedProject;
            if (parameter is Guid)
            {
                selectedProject = (Guid)parameter;
            }
            else
            {
                return null;
            }
            IProject[] projects = _projectManagementService.Projects;
            if (projects == null)
            {
                return null;
            }
            return projects.FirstOrDefault(p => p.Guid == selectedProject);
        }
    }
}
