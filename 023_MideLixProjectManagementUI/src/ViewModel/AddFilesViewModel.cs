/*
 * Shows only the files added to a project during an add-files session. It does this by taking a
 * snapshot, at construction, of every file (by Guid) and folder (by full path) under the selected
 * project directory, and treating anything missing from that snapshot as new. The two snapshot
 * dictionaries are filled once and only read afterwards, and listing, cancelling and saving all
 * filter against them. SaveChanges walks the root folder tree, groups the new files by folder and
 * hands them, together with the new folders, to the file data controller. CancelChanges removes
 * the new files instead. Folder and file change events run through the dispatcher and rebuild the
 * folder tree and the file list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using ProjectFile = Garletor.TranslationStudio.Common.AddFilesControl.ProjectFile;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class AddFilesViewModel : AddFilesViewModelBase, IAddFilesViewModel, IDisposable
    {
        /// <summary>
        /// Snapshot of files present at construction, keyed by Guid; a file counts as new exactly
        /// when its Guid is not a key here.
        /// </summary>
        private readonly Dictionary<Guid, IProjectFile> _internalExistingFiles;
        /// <summary>
        /// Snapshot of folders present at construction, keyed by FullPath; a folder counts as new
        /// when its path is not a key here.
        /// </summary>
        private readonly Dictionary<string, Folder> _internalExistingFolders;
        private readonly IFileDataController _dataController;
        private readonly IChangeFileTypeService _changeFileTypeService;

        public AddFilesViewModel(
            IEventAggregator eventAggregator,
            IProjectFolderService folderService,
            IDispatcherService dispatcherService,
            IAddFilesViewModelCommands commands,
            IFileDataController fileDataController,
            IChangeFileTypeService changeFileTypeService)
            : base(eventAggregator, folderService, dispatcherService,
                commands.AddExistingFolderCommand,
                commands.AddExistingFilesCommand,
                commands.CreateNewFolderCommand,
                commands.ChangeFileUsageCommand,
                commands.ProjectFolderSelectionCommand,
                commands.RemoveFilesCommand,
                commands.RemoveFolderCommand,
                commands.WindowLoadedCommand,
                fileDataController,
                changeFileTypeService)
        {
            _dataController = fileDataController;
            _changeFileTypeService = changeFileTypeService;
            _internalExistingFiles = new Dictionary<Guid, IProjectFile>();
            _internalExistingFolders = new Dictionary<string, Folder>();
            // SaveExistingFilesAndFolders reads SelectedProjectDirectory and its Folder, so the
            // folder list is refreshed before the snapshot is taken.
            RefreshProjectFolders(new ProjectFoldersChangedEvent());
            SaveExistingFilesAndFolders();
        }

        public bool IsMergeFilesAvailable
        {
            // Always false, whatever the project contents.
            get { return false; }
        }

        public void CancelChanges()
        {
            // Lists every file under the first entry of ProjectFolders, recursively, and removes
            // only those whose Guid is not in the snapshot.
            var rootFolder = ProjectFolders.FirstOrDefault();
            var allFiles = rootFolder.Folder.GetFiles(true);
            var newFiles = FilterNewFiles(allFiles);
            _dataController.RemoveProjectFiles(newFiles, true);
        }

        public void SaveChanges()
        {
            UpdateProjectFilesPropertyChangedEvent(false);
            var rootFolder = ProjectFolders.FirstOrDefault();
            var folder = rootFolder.Folder;
            var newFolders = new List<Folder>();
            var newFiles = new Dictionary<KeyValuePair<Folder, string>, List<IProjectFile>>();
            GetNewAddedFilesAndFolders(folder, newFiles, newFolders);
            // Only new files trigger QuickAddFiles and the project save; new folders that hold no
            // new files are collected but never passed on.
            if (newFiles.Count > 0)
            {
                _dataController.QuickAddFiles(newFiles, newFolders);
                ((IProjectConfiguration)_dataController.Project).Save();
            }
            // Both refresh events are published whether or not anything was added.
            _eventAggregator.Publish(new RefreshFilesViewServiceEvent());
            _eventAggregator.Publish(new FilesCountChangedEvent(_dataController.Project.Guid));
        }

        public override void RefreshProjectFiles()
        {
            // Subfolders are included only when the option is checked; if there is no selected
            // directory or folder, the list becomes empty and no property-change events are
            // raised.
            var files = ((ProjectFolder)SelectedProjectDirectory)?.Folder?.GetFiles(IsIncludeSubFoldersChecked);
            if (files == null)
            {
                ProjectFiles = new ObservableImmutableList<ProjectFile>();
                return;
            }
            var newFiles = FilterNewFiles(files);
            ProjectFiles = new ObservableImmutableList<ProjectFile>(newFiles);
            RaisePropertyChangedEvents();
        }

        public override void OnDispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            // Managed cleanup runs only when disposing is true, but _disposed is set either way,
            // so a second call returns at once.
            if (disposing)
            {
                UpdateProjectFilesPropertyChangedEvent(false);
                _selectedProjectDirectoryEvent.Dispose();
                _projectFilesChangedEvent.Dispose();
                _projectFoldersChangedEvent.Dispose();
                _fileUsageChangedEvent.Dispose();
                (_dataController as IDisposable)?.Dispose();
            }
            _disposed = true;
        }

        public override void OnProjectFilesChanged(ProjectFilesChangedEvent projectFilesChanged)
        {
            if (projectFilesChanged == null)
            {
                return;
            }
            _dispatcherService.Invoke(new Action(() =>
            {
                var files = ((ProjectFolder)SelectedProjectDirectory).Folder.GetFiles(false);
                // Refreshes only when the visible count plus the snapshot count stops matching the
                // folder's direct file count. Example: 3 files, 2 in the snapshot, 1 shown gives
                // 1+2=3, so nothing happens; after a fourth file is added, 3≠4 and both lists
                // rebuild.
                if (ProjectFiles.Count + GetPreviousExistingFilesCountInSelectedFolder(files) != files.Count)
                {
                    RefreshProjectFolders(new ProjectFoldersChangedEvent { Action = FoldersChangedAction.Refresh });
                    RefreshProjectFiles();
                }
            }));
        }

        public override void OnProjectFoldersChanged(ProjectFoldersChangedEvent projectFoldersChanged)
        {
            if (projectFoldersChanged == null)
            {
                return;
            }
            _dispatcherService.Invoke(new Action(() =>
            {
                // Any action other than Update always rebuilds; Update rebuilds only when
                // ShouldRefreshProjectFolders returns true for ProjectFolders and the data
                // controller's folder data.
                if (projectFoldersChanged.Action != FoldersChangedAction.Update
                    || _folderService.ShouldRefreshProjectFolders(ProjectFolders, _dataController.FileData.GetFolder(string.Empty)))
                {
                    RefreshProjectFolders(projectFoldersChanged);
                    RefreshProjectFiles();
                }
            }));
        }

        /// <summary>
        /// Depth-first walk that fills folders with unsnapshotted folders and files with each
        /// folder's unsnapshotted direct files; subfolders are visited even when the current folder
        /// contributes nothing.
        /// </summary>
        private void GetNewAddedFilesAndFolders(Folder folder, Dictionary<KeyValuePair<Folder, string>, List<IProjectFile>> files, List<Folder> folders)
        {
            if (folder == null)
            {
                return;
            }
            var folderFiles = folder.GetFiles(false);
            if (!_internalExistingFolders.ContainsKey(folder.FullPath))
            {
                folders.Add(folder);
            }
            // A folder's files are skipped whenever one of them has a FilenameInProject equal to
            // the folder path without its trailing backslash, e.g. a file named "Docs" inside
            // folder "Docs\".
            if (!folderFiles.Exists(file => file.FilenameInProject == folder.FullPath.TrimEnd('\\')))
            {
                var newFiles = new List<IProjectFile>();
                foreach (var file in folderFiles)
                {
                    if (!_internalExistingFiles.ContainsKey(file.Guid))
                    {
                        newFiles.Add(file);
                    }
                }
                if (newFiles.Count > 0)
                {
                    // Each key pairs the folder with its FullPath, and a folder appears only if it
                    // has at least one new file.
                    files.Add(new KeyValuePair<Folder, string>(folder, folder.FullPath), newFiles);
                }
            }
            var subFolders = folder.GetFolders();
            foreach (var subFolder in subFolders)
            {
                GetNewAddedFilesAndFolders(subFolder, files, folders);
            }
        }

        /// <summary>
        /// Wraps each file not in the snapshot in a ProjectFile bound to the event aggregator,
        /// message service and change-file-type service.
        /// </summary>
        private List<ProjectFile> FilterNewFiles(List<IProjectFile> allFiles)
        {
            var newFiles = new List<ProjectFile>();
            foreach (var file in allFiles)
            {
                if (!_internalExistingFiles.ContainsKey(file.Guid))
                {
                    // The only usage choices offered are Translatable and Reference.
                    var projectFile = new ProjectFile(file, _eventAggregator, _dataController.MessageService,
                        new List<string>
                        {
                            StringResources.OneStep_FileUsage_Translatable,
                            StringResources.OneStep_FileUsage_Reference
                        },
                        _changeFileTypeService);
                    newFiles.Add(projectFile);
                }
            }
            return newFiles;
        }

        /// <summary>
        /// Counts how many of the given files belong to the snapshot; OnProjectFilesChanged uses
        /// this to tell new files apart from ones already present.
        /// </summary>
        private int GetPreviousExistingFilesCountInSelectedFolder(List<IProjectFile> projectFiles)
        {
            int count = 0;
            foreach (var file in projectFiles)
            {
                if (_internalExistingFiles.ContainsKey(file.Guid))
                {
                    count++;
                }
            }
            return count;
        }

        private void SaveExistingFilesAndFolders()
        {
            // Takes a recursive listing, so files in every subfolder go into the snapshot too.
            var files = ((ProjectFolder)SelectedProjectDirectory).Folder.GetFiles(true);
            foreach (var file in files)
            {
                // Dictionary.Add throws on a repeated key, so this expects unique Guids here and
                // unique FullPaths below.
                _internalExistingFiles.Add(file.Guid, file);
            }
            var allFolders = new List<Folder>();
            GetAllFolders(((ProjectFolder)SelectedProjectDirectory).Folder, allFolders);
            foreach (var folder in allFolders)
            {
                _internalExistingFolders.Add(folder.FullPath, folder);
            }
            // Every file under the selected directory is now in the snapshot, so this first
            // listing comes out empty.
            RefreshProjectFiles();
        }

        /// <summary>
        /// Pre-order collection: each folder is added before its subfolders, and a null folder ends
        /// that branch.
        /// </summary>
        private void GetAllFolders(Folder folder, List<Folder> allFolders)
        {
            if (folder == null)
            {
                return;
            }
            allFolders.Add(folder);
            var subFolders = folder.GetFolders();
            foreach (var subFolder in subFolders)
            {
                GetAllFolders(subFolder, allFolders);
            }
        }
    }
}
