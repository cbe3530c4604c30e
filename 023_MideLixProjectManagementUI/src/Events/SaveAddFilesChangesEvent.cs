/*
 * An immutable message carrying the add-files result: files grouped by target Folder, and for each
 * ProjectFileData its list of folders. Both dictionaries are kept by reference.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace MideLix.ProjectManagement.UI.Events;

public class SaveAddFilesChangesEvent
{
	public SaveAddFilesChangesEvent(Dictionary<Folder, List<IProjectFile>> translatableFiles,
		Dictionary<ProjectFileData, List<Folder>> projectLanguageFolders)
	{
		// The constructor parameter translatableFiles is exposed as FilesToAdd.
		FilesToAdd = translatableFiles;
		ProjectLanguageFolders = projectLanguageFolders;
	}
	public Dictionary<Folder, List<IProjectFile>> FilesToAdd { get; }
	public Dictionary<ProjectFileData, List<Folder>> ProjectLanguageFolders { get; }
}
