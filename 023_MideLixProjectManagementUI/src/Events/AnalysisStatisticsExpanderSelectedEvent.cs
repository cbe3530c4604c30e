/*
 * A public immutable message pairing a project Guid with a visibility flag, both fixed at
 * construction.
 */
using System;
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;	

public class AnalysisStatisticsExpanderSelectedEvent
{
	public AnalysisStatisticsExpanderSelectedEvent(Guid projectId, bool isVisible)
	{
		ProjectId = projectId;
		IsVisible = isVisible;
	}

	public Guid ProjectId { get; }
	public bool IsVisible { get; }
}
