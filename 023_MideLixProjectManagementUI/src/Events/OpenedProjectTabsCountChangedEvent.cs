/*
 * An immutable message carrying only a bool saying whether tabs are open, not a count.
 */
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;

public class OpenedProjectTabsCountChangedEvent
{
	public OpenedProjectTabsCountChangedEvent(bool areTabsOpened)
	{
		AreTabsOpened = areTabsOpened;
	}

	public bool AreTabsOpened { get; }
}
