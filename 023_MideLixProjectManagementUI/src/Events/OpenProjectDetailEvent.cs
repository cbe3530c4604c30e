/*
 * An immutable message bundling a selected IProject with its detail view model; the constructor
 * takes the project first, and the view model arrives through the parameter named project.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Events;

public class OpenProjectDetailEvent
{
	public OpenProjectDetailEvent(IProject selectedProject, IProjectDetailViewModel project)
	{
		ProjectDetailViewModel = project;
		SelectedProject = selectedProject;
	}

	public IProjectDetailViewModel ProjectDetailViewModel { get; }
	public IProject SelectedProject { get; }
}
