/*
 * An immutable message whose only payload is a flag saying whether the project list is empty.
 */
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;

public class AvailableProjectsChangedEvent
{
	public AvailableProjectsChangedEvent(bool isEmptyList)
	{
		IsEmptyList = isEmptyList;
	}

	public bool IsEmptyList { get; }
}
