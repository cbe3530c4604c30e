/*
 * An immutable message naming, by Guid, the one project it concerns.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;

public class CloseAllExpandersEvent
{
	public CloseAllExpandersEvent(Guid projectId)
	{
		ProjectId = projectId;
	}

	public Guid ProjectId { get; }
}
