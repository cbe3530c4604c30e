/*
 * An immutable message carrying the IProject reference passed to its constructor, stored
 * unchanged.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace MideLix.ProjectManagement.UI.Events;

public class BurgerMenuClickedEvent
{
	public BurgerMenuClickedEvent(IProject project)
	{
		Project = project;
	}

	public IProject Project { get; }
}
