/*
 * An immutable message pairing a project Guid with a visibility flag, both fixed in the
 * constructor; the class has no modifier, so it is internal.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;	

class ConfirmationStatisticsExpanderButtonSelectedEvent
{
	public ConfirmationStatisticsExpanderButtonSelectedEvent(Guid projectId, bool isVisible)
	{
		ProjectId = projectId;
		IsVisible = isVisible;
	}

	public Guid ProjectId { get; }
	public bool IsVisible { get; }
}
