// Stand-in for the studio's base of the add files control's controllers: the project's files, the selection, folder and file changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public abstract class AbstractProjectFileDataController : IDisposable
    {
        private readonly IDirectory _directory;

        protected AbstractProjectFileDataController(IEventAggregator eventAggregator, IMessageService messageService, IDirectory directory)
        {
            EventAggregator = eventAggregator;
            MessageService = messageService;
            _directory = directory;
        }

        protected IEventAggregator EventAggregator { get; }

        public IProject Project { get; protected set; }

        public IMessageService MessageService { get; }

        public ProjectFileData FileData { get; protected set; }

        public IReadOnlyCollection<ProjectFile> ProjectFiles { get; set; } = new List<ProjectFile>();

        public Folder SelectedFolder { get; set; }

        public List<ProjectFile> SelectedProjectFiles { get; } = new List<ProjectFile>();

        public bool AddFiles(List<string> paths) => AddFiles(SelectedFolder ?? FileData.GetRootFolders()[0], paths);

        public abstract bool AddFiles(Folder parentFolder, List<string> paths);

        public void CreateFolder(Folder parentFolder, string folderName) =>
            _directory.CreateDirectory(System.IO.Path.Combine(Project.LocalDataFolder, Project.SourceLanguage.IsoAbbreviation, parentFolder.FullPath, folderName));

        public bool RemoveFolder(Folder folder) => folder.GetFiles(true).Count == 0;

        public void RemoveProjectFiles(List<ProjectFile> projectFiles, bool silentRemove) => RemoveFiles(projectFiles.Select(f => f.File).ToList(), silentRemove);

        public void RemoveFiles(List<IProjectFile> files, bool silentRemove)
        {
            ProjectFiles = ProjectFiles.Where(f => !files.Contains(f.File)).ToList();
        }

        public abstract void OnLoaded();

        public abstract void OnDispose(bool disposing);

        protected void SubscribeToFileDataEvents()
        {
        }

        protected void UnsubscribeFromFileDataEvents()
        {
        }

        public void Dispose()
        {
            OnDispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
