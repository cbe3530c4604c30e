/*
 * An immutable message carrying the filtered project cards and the selected card; Projects keeps
 * the IEnumerable passed in and is not materialised into a list.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Events;

public class ProjectsFilteredEvent
{
	public ProjectsFilteredEvent(IEnumerable<IProjectCardViewModel> projects, IProjectCardViewModel selectedProject)
	{
		Projects = projects;
		SelectedProject = selectedProject;
	}

	public IEnumerable<IProjectCardViewModel> Projects { get; }
	public IProjectCardViewModel SelectedProject { get; }
}
