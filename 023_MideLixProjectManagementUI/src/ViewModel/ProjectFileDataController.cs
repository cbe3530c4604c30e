/*
 * Manages adding and reorganising files in a project's file data, for the source language and,
 * during quick add, for each target language. AddFiles first checks that the detected languages of
 * bilingual files fit the project, then hands the paths to the add-files orchestrator along with
 * the source-language FileData. QuickAddFiles turns off file-data event handling and mirrors new
 * folders under every target language. For each destination folder it then copies the given files
 * to temp directories, removes them from the project, re-adds translatable files by quick add and
 * reference files into the matching language folders, and deletes the temp copies. OnLoaded
 * subscribes to file-data events, and OnDispose unsubscribes once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class ProjectFileDataController : AbstractProjectFileDataController, IFileDataController,
        Garletor.Platform.UI.Interfaces.IFileManager, IDisposable
    {
        private readonly IFile _fileWrapper;
        private readonly IAddFilesOrchestrator _addFilesOrchestrator;
        private readonly IDirectory _directoryWrapper;
        private readonly IProjectLanguageFoldersStructure _projectLanguageFoldersStructure;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IStudioTelemetryRegistrationService _studioTelemetryRegistrationService;
        /// <summary>
        /// Guards OnDispose so that unsubscribing runs at most once, however many times it is
        /// called.
        /// </summary>
        private bool _disposed;

        public ProjectFileDataController(IProject project, IEventAggregator eventAggregator,
            IMessageService messageService, IFile fileWrapper, IAddFilesOrchestrator addFilesOrchestrator,
            IDirectory directoryWrapper, IProjectLanguageFoldersStructure projectLanguageFoldersStructure,
            ILoggerFactory loggerFactory, IStudioTelemetryRegistrationService studioTelemetryRegistrationService)
            : base(eventAggregator, messageService, directoryWrapper)
        {
            Project = project;
            _fileWrapper = fileWrapper;
            _addFilesOrchestrator = addFilesOrchestrator;
            _directoryWrapper = directoryWrapper;
            _projectLanguageFoldersStructure = projectLanguageFoldersStructure;
            _loggerFactory = loggerFactory;
            _studioTelemetryRegistrationService = studioTelemetryRegistrationService;
            // This FileData is bound to the project's source language. Target-language instances
            // are built separately, per call, in CreateProjectTargetLanguageFolders.
            FileData = new ProjectFileData(Project, Project.SourceLanguage,
                new AutomaticTasksSeparator(), fileWrapper, directoryWrapper,
                loggerFactory.CreateLogger<ProjectFileData>(), studioTelemetryRegistrationService);
        }

        public override bool AddFiles(Folder parentFolder, List<string> paths)
        {
            // A null or empty list returns false without running the language check or the
            // orchestrator.
            if (paths == null || paths.Count <= 0)
            {
                return false;
            }

            // The && short-circuits. When the language check fails, it has already shown a
            // message, and no file is added.
            return IdentifyFileLanguagePairs(paths) && 
                _addFilesOrchestrator.ExecuteAddFilesOperation(parentFolder, paths, FileData);
        }

        public override void OnDispose(bool disposing)
        {
            // A repeated call, or a call with disposing false, does not unsubscribe again. It only
            // leaves the flag set.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                UnsubscribeFromFileDataEvents();
            }

            _disposed = true;
        }

        public override void OnLoaded()
        {
            SubscribeToFileDataEvents();
        }

        private string BackupFiles(IEnumerable<string> filePaths)
        {
            // A random name under the temp path gives each call its own directory, so the
            // translatable and reference copies of one folder never share a directory.
            var tempReferenceDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                System.IO.Path.GetRandomFileName());

            if (!_directoryWrapper.Exists(tempReferenceDirectory))
            {
                _directoryWrapper.CreateDirectory(tempReferenceDirectory);
            }

            // Only the file name is kept, so files from different source directories all land flat
            // in the one temp directory. An empty input still returns an empty directory, which
            // the add steps then skip.
            foreach (var filePath in filePaths)
            {
                _fileWrapper.Copy(filePath, System.IO.Path.Combine(tempReferenceDirectory,
                        System.IO.Path.GetFileName(filePath)));
            }

            return tempReferenceDirectory;
        }

        /// <summary>
        /// Only the Folder part of each key is used. The Folder is the destination for that entry's
        /// files. newFolders are newly created source folders that are mirrored into every target
        /// language.
        /// </summary>
        public void QuickAddFiles(Dictionary<KeyValuePair<Folder, string>, List<IProjectFile>> filesToAdd,
            List<Folder> newFolders)
        {
            // Event handling stays off for the whole batch, and this method does not subscribe
            // again.
            UnsubscribeFromFileDataEvents();

            // add new folders
            var projectLanguageFolders = CreateProjectTargetLanguageFolders(newFolders);

            foreach (var kv in filesToAdd)
            {
                // Each entry's whole list goes to RemoveFiles below, but only the translatable and
                // reference files are backed up and added again.
                var translatableFilesToAdd = kv.Value
                    .Where(v => v.FileRole == FileRole.Translatable)
                    .Select(tf => tf.LocalFilePath);
                var referenceFilesToAdd = kv.Value
                    .Where(v => v.FileRole == FileRole.Reference)
                    .Select(tf => tf.LocalFilePath);

                // The copies are taken before RemoveFiles, and the later add steps read only from
                // these temp copies.
                var tempTranslatableDirectory = BackupFiles(translatableFilesToAdd);
                var tempReferenceDirectory = BackupFiles(referenceFilesToAdd);

                RemoveFiles(kv.Value, true);

                QuickAddTranslatableFiles(kv.Key.Key, tempTranslatableDirectory);

                AddReferenceFilesInLanguageFolders(projectLanguageFolders, kv.Key.Key, tempReferenceDirectory);

                // Both temp directories are deleted recursively, after the translatable and
                // reference add steps have finished.
                CleanupTemp(tempReferenceDirectory);
                CleanupTemp(tempTranslatableDirectory);
            }
        }

        /// <summary>
        /// For every target language, adds all backed-up reference files to each of that language's
        /// folders whose FullPath equals the source folder's FullPath. It passes that language's
        /// own ProjectFileData, so the files are registered under the target language.
        /// </summary>
        private void AddReferenceFilesInLanguageFolders(
            Dictionary<ProjectFileData, List<Folder>> projectLanguageFolders, Folder folder,
            string tempReferenceDirectory)
        {
            var tempReferenceFilePaths = _directoryWrapper.GetFiles(tempReferenceDirectory);

            // An empty temp directory means the entry had no reference files, so nothing is added.
            if (tempReferenceFilePaths.Count() > 0)
            {
                foreach (var languageFolders in projectLanguageFolders)
                {
                    languageFolders.Value.ForEach(languageFolder =>
                    {
                        if (languageFolder.FullPath.Equals(folder.FullPath))
                        {
                            _addFilesOrchestrator.ExecuteAddFilesOperation(languageFolder,
                                tempReferenceFilePaths, languageFolders.Key);
                        }
                    });
                }
            }
        }

        private void QuickAddTranslatableFiles(Folder folder, string tempTranslatableDirectory)
        {
            var tempFilePaths = _directoryWrapper.GetFiles(tempTranslatableDirectory);

            if(tempFilePaths.Any())
            {
                // Translatable files are quick-added with the source-language FileData, into the
                // destination folder itself.
                _addFilesOrchestrator.ExecuteQuickAddFiles(folder, tempFilePaths, FileData);
            }
        }

        /// <summary>
        /// For each target language, creates a fresh ProjectFileData and adds a directory for every
        /// new source folder under that language. The directory sits at LocalDataFolder, then the
        /// language's IsoAbbreviation, then the parent's FullPath, then the folder's Name. For
        /// example, a parent "Docs" and a name "Api" give LocalDataFolder\&lt;iso&gt;\Docs\Api. It
        /// returns each language's final folder list, keyed by its ProjectFileData.
        /// </summary>
        private Dictionary<ProjectFileData, List<Folder>> CreateProjectTargetLanguageFolders(List<Folder> newSourceFolders)
        {
            var targetLangs = Project.TargetLanguages;
            var projectLanguageFolders = new Dictionary<ProjectFileData, List<Folder>>();

            foreach (var t in targetLangs)
            {
                var targetLanguageProjectFileData = new ProjectFileData(Project, t, new AutomaticTasksSeparator(),
                    _fileWrapper, _directoryWrapper, _loggerFactory.CreateLogger<ProjectFileData>(),
                    _studioTelemetryRegistrationService);

                var folders = new List<Folder>();

                if (newSourceFolders.Count > 0)
                {
                    foreach (var nf in newSourceFolders)
                    {
                        // The structure is rebuilt on every pass, so a folder added earlier in the
                        // loop can act as the parent of a later one. A parent must therefore come
                        // before its children in newSourceFolders.
                        folders = _projectLanguageFoldersStructure.CreateLanguageFolderStructure(targetLanguageProjectFileData);
                        // First throws InvalidOperationException if no language folder has the new
                        // folder's parent path.
                        var parentFolder = folders.First(lf => lf.FullPath == nf.Parent.FullPath);
                        var newFolderPath = System.IO.Path.Combine(Project.LocalDataFolder, t.IsoAbbreviation, parentFolder.FullPath, nf.Name);
                        _directoryWrapper.CreateDirectory(newFolderPath);
                        _addFilesOrchestrator.ExecuteAddFilesOperation(parentFolder, new[] { newFolderPath },
                            targetLanguageProjectFileData);
                    }
                }

                // The structure is rebuilt after the additions, so the returned list includes the
                // folders just created.
                folders = _projectLanguageFoldersStructure.CreateLanguageFolderStructure(targetLanguageProjectFileData);

                projectLanguageFolders.Add(targetLanguageProjectFileData, folders);
            }
            
            return projectLanguageFolders;
        }

        private void CleanupTemp(string tempDirectory)
        {
            if (_directoryWrapper.Exists(tempDirectory))
            {
                // Deletes the directory recursively. A directory that is already gone is skipped
                // rather than raising an error.
                _directoryWrapper.Delete(tempDirectory, true);
            }
        }

        /// <summary>
        /// Returns false at the first file that breaks a language rule, after showing a message.
        /// Paths that do not exist, have no matching file type, or lack a valid detected source or
        /// target language are skipped. A list with no offending file returns true.
        /// </summary>
        private bool IdentifyFileLanguagePairs(List<string> filePaths)
        {
            var fileTypeManager = Project.FileTypeConfiguration.FilterManager;
            // The project settings are assigned before detection, so file-type matching runs
            // against this project's configuration.
            fileTypeManager.SettingsBundle = Project.Settings;

            foreach (var path in filePaths)
            {
                if (!_fileWrapper.Exists(path))
                {
                    continue;
                }

                var scanMessages = new List<Garletor.FileTypeSupport.Framework.IntegrationApi.MessageEventArgs>();

                var result =
                    fileTypeManager.GetBestMatchingFileTypeDefinition(path,
                        (sender, e) => { scanMessages.Add(e); });

                if (null == result)
                {
                    continue;
                }

                var sniffInfo = result.Second;

                // both source and target languages of the file have to be valid
                if (!sniffInfo.DetectedSourceLanguage.First.IsValid || !sniffInfo.DetectedTargetLanguage.First.IsValid)
                {
                    continue;
                }

                // The check compares the whole detected source and target values, not only their
                // First parts.
                if (sniffInfo.DetectedSourceLanguage.Equals(sniffInfo.DetectedTargetLanguage))
                {
                    MessageService.ShowInformation(StringResources.AddBilingualFiles_SameSourceAndTarget);
                    return false;
                }

                // detected source language must be project source language
                if (!Project.SourceLanguage.Equals(sniffInfo.DetectedSourceLanguage.First))
                {
                    MessageService.ShowInformation(
                        string.Format(StringResources.AddBilingualFiles_DifferentSourceLanguage, path));

                    return false;
                }

                // detected target language must be included in project target languages
                if (!Project.TargetLanguages.Any(tl => tl.Equals(sniffInfo.DetectedTargetLanguage.First)))
                {
                    MessageService.ShowInformation(StringResources.AddBilingualFiles_NoMatchingTargetLanguage);
                    return false;
                }
            }

            return true;
        }

        #region IFileDataController Explicit Implementation

        /// <summary>
        /// These explicit members forward to the base-class members, so interface callers see the
        /// same state as the controller.
        /// </summary>
        IProject IFileDataController.Project { get => Project; }

        IMessageService IFileDataController.MessageService { get => MessageService; }
        
        ProjectFileData IFileDataController.FileData { get => FileData; }
        IReadOnlyCollection<ProjectFile> IFileDataController.ProjectFiles
        {
            get => ProjectFiles;
            set => ProjectFiles = value;
        }

        Folder IFileDataController.SelectedFolder
        {
            get => SelectedFolder;
            set => SelectedFolder = value;
        }

        List<ProjectFile> IFileDataController.SelectedProjectFiles => SelectedProjectFiles;

        void IFileDataController.CreateFolder(Folder parentFolder, string folderName) => CreateFolder(parentFolder, folderName);

        bool IFileDataController.RemoveFolder(Folder folder) => RemoveFolder(folder);

        void IFileDataController.RemoveProjectFiles(List<ProjectFile> projectFiles, bool silentRemove) => RemoveProjectFiles(projectFiles, silentRemove);

        /// <summary>
        /// Forwards to the base-class AddFiles that takes only paths, not to the two-argument
        /// override above.
        /// </summary>
        bool Garletor.Platform.UI.Interfaces.IFileManager.AddFiles(List<string> paths) => AddFiles(paths);

        #endregion
    }
}
