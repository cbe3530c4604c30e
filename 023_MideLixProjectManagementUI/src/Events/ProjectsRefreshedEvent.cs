/*
 * An immutable message holding the refreshed project cards; the property is read-only, but the
 * List it returns can still be changed.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Events;

public class ProjectsRefreshedEvent
{
	public ProjectsRefreshedEvent(List<IProjectCardViewModel> projects)
	{
		Projects = projects;
	}

	public List<IProjectCardViewModel> Projects { get; }
}
