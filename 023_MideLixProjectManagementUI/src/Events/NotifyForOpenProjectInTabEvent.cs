/*
 * An immutable message carrying the selected IProject exactly as passed in, with nothing else
 * attached.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Events;

public class NotifyForOpenProjectInTabEvent
{
	public NotifyForOpenProjectInTabEvent(IProject selectedProject)
	{
		SelectedProject = selectedProject;
	}

	public IProject SelectedProject { get; }
}
