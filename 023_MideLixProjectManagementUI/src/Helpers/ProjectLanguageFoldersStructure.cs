/*
 * Produces a flat list of the project's folders, starting from the first root folder. It builds a
 * tree of ProjectDirectory nodes under a root named after the project, then walks that tree depth
 * first. A folder is kept only when no project file has the folder's path, minus any trailing
 * backslash, as its in-project name. This filters out entries that match a file.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.Files;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ProjectLanguageFoldersStructure : IProjectLanguageFoldersStructure
{
    /// <inheritdoc />
    public List<Folder> CreateLanguageFolderStructure(ProjectFileData projectFileData)
    {
        // At least one root folder is expected; only the first is used, and an empty root list
        // fails at this index.
        var rootFolder = projectFileData.GetRootFolders()[0];
        var rootProjectFolder = CreateRootProjectDirectory(rootFolder, projectFileData.Project.Name);
        var rootProjectDirectory = CreateProjectFolders(rootProjectFolder);
        var allFolders = new List<Folder>();
        GetAllProjectFolders(rootProjectDirectory, allFolders);

        return allFolders;
    }

    private void GetAllProjectFolders(ProjectFolder projectFolder, List<Folder> allFolders)
    {
        // Walks the filtered directory tree depth first, parent before children.
        if (projectFolder?.Folder == null) return;

        allFolders.Add(projectFolder.Folder);

        if (projectFolder is not ProjectDirectory directory) return;
        foreach (var item in directory.Items) GetAllProjectFolders(item as ProjectFolder, allFolders);
    }

    private ProjectFolder CreateProjectFolders(ProjectFolder projectDirectory)
    {
        // A null Folder or one without child folders leaves the root without children, so the
        // result holds only the root folder.
        var folders = projectDirectory.Folder?.GetFolders();
        if (folders != null && folders.Count > 0)
        {
            var files = projectDirectory.Folder.GetFiles();
            // i captures the child count once, and j walks the direct children in order.
            for (int i = folders.Count, j = 0; j < i; j++)
                if (IsFolder(folders[j], files))
                    AddFolder(projectDirectory as ProjectDirectory, folders[j]);
        }

        return projectDirectory;
    }


    private ProjectDirectory CreateRootProjectDirectory(Folder rootFolder, string projectName)
    {
        return new ProjectDirectory
        {
            Name = projectName,
            Folder = rootFolder,
            IsSelected = true,
            IsExpanded = true,
            IsRoot = true
        };
    }

    private void AddFolder(ProjectDirectory parentDirectory, Folder folder)
    {
        if (folder == null) return;

        // An existing child with the same full path is reused, so a folder reached twice is not
        // added twice, though its subfolders are still visited again.
        var folderDirectory = parentDirectory.Items.Find(a => ((ProjectFolder)a).Folder.FullPath == folder.FullPath);

        if (folderDirectory == null)
        {
            var projectFiles = parentDirectory.Folder.GetFiles();
            if (IsFolder(folder, projectFiles))
            {
                folderDirectory = new ProjectDirectory
                {
                    Name = folder.Name,
                    Folder = folder,
                    IsExpanded = true,
                    Parent = parentDirectory
                };
                parentDirectory.AddDirectoryItem(folderDirectory);
            }
        }

        // A rejected folder stops the recursion here, so nothing beneath it is added.
        if (folderDirectory == null) return;

        var subFolders = folder.GetFolders();
        foreach (var subFolder in subFolders) AddFolder(folderDirectory, subFolder);
    }

    private bool IsFolder(Folder folder, List<IProjectFile> files)
    {
        // The comparison is exact and case-sensitive after trailing backslashes are removed from
        // the folder path; for example, a folder "docs\" matches a file named "docs" and is
        // therefore excluded.
        return !files.Exists(a => a.FilenameInProject == folder.FullPath.TrimEnd('\\'));
    }
}
