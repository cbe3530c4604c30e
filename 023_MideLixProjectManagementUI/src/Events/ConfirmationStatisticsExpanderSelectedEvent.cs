/*
 * A public immutable message pairing a project Guid with a visibility flag; both values are set
 * once in the constructor.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;	

public class ConfirmationStatisticsExpanderSelectedEvent
{
	public ConfirmationStatisticsExpanderSelectedEvent(Guid projectId, bool isVisible)
	{
		ProjectId = projectId;
		IsVisible = isVisible;
	}

	public Guid ProjectId { get; }
	public bool IsVisible { get; }
}
