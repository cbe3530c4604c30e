/*
 * An immutable message pairing a project Guid with a list of file path strings; the list is held
 * by reference.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;

namespace MideLix.ProjectManagement.UI.Events;

public class SelectedFolderChangedEvent
{
	public SelectedFolderChangedEvent(Guid projectId, List<string> filePaths)
	{
		ProjectId = projectId;
		FilePaths = filePaths;
	}

	public Guid ProjectId { get; }
	public List<string> FilePaths { get; }
}
