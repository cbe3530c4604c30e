// Stand-in for the studio's base of the add files control's view model: the folder tree, the selected folder's files and the control's commands.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public abstract class AddFilesViewModelBase : INotifyPropertyChanged, IDisposable
    {
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IProjectFolderService _folderService;
        protected readonly IDispatcherService _dispatcherService;
        protected readonly IDisposable _selectedProjectDirectoryEvent;
        protected readonly IDisposable _projectFilesChangedEvent;
        protected readonly IDisposable _projectFoldersChangedEvent;
        protected readonly IDisposable _fileUsageChangedEvent;
        protected bool _disposed;
        private ObservableImmutableList<ProjectFile> _projectFiles = new ObservableImmutableList<ProjectFile>();

        protected AddFilesViewModelBase(IEventAggregator eventAggregator, IProjectFolderService folderService, IDispatcherService dispatcherService,
            ICommand addExistingFolderCommand, ICommand addExistingFilesCommand, ICommand createNewFolderCommand, ICommand changeFileUsageCommand,
            ICommand projectFolderSelectionCommand, ICommand removeFilesCommand, ICommand removeFolderCommand, ICommand windowLoadedCommand,
            IFileDataController fileDataController, IChangeFileTypeService changeFileTypeService)
        {
            _eventAggregator = eventAggregator;
            _folderService = folderService;
            _dispatcherService = dispatcherService;
            AddExistingFolderCommand = addExistingFolderCommand;
            AddExistingFilesCommand = addExistingFilesCommand;
            CreateNewFolderCommand = createNewFolderCommand;
            ChangeFileUsageCommand = changeFileUsageCommand;
            ProjectFolderSelectionCommand = projectFolderSelectionCommand;
            RemoveFilesCommand = removeFilesCommand;
            RemoveFolderCommand = removeFolderCommand;
            WindowLoadedCommand = windowLoadedCommand;
            _projectFilesChangedEvent = eventAggregator.GetEvent<ProjectFilesChangedEvent>().Subscribe(OnProjectFilesChanged);
            _projectFoldersChangedEvent = eventAggregator.GetEvent<ProjectFoldersChangedEvent>().Subscribe(OnProjectFoldersChanged);
            _selectedProjectDirectoryEvent = eventAggregator.GetEvent<SelectedProjectDirectoryChangedEvent>().Subscribe(e =>
            {
                SelectedProjectDirectory = e.Folder;
                RefreshProjectFiles();
            });
            _fileUsageChangedEvent = eventAggregator.GetEvent<FileUsageChangedEvent>().Subscribe(e => RefreshProjectFiles());
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand AddExistingFolderCommand { get; }
        public ICommand AddExistingFilesCommand { get; }
        public ICommand CreateNewFolderCommand { get; }
        public ICommand ChangeFileUsageCommand { get; }
        public ICommand ProjectFolderSelectionCommand { get; }
        public ICommand RemoveFilesCommand { get; }
        public ICommand RemoveFolderCommand { get; }
        public ICommand WindowLoadedCommand { get; }

        public ObservableCollection<ProjectFolder> ProjectFolders { get; private set; } = new ObservableCollection<ProjectFolder>();

        public object SelectedProjectDirectory { get; set; }

        public bool IsIncludeSubFoldersChecked { get; set; }

        public ObservableImmutableList<ProjectFile> ProjectFiles
        {
            get => _projectFiles;
            set
            {
                _projectFiles = value;
                RaisePropertyChanged(nameof(ProjectFiles));
            }
        }

        public void RefreshProjectFolders(ProjectFoldersChangedEvent projectFoldersChanged)
        {
            ProjectFolders = new ObservableCollection<ProjectFolder>(_folderService.CreateProjectFolders());
            SelectedProjectDirectory = ProjectFolders.FirstOrDefault();
            RaisePropertyChanged(nameof(ProjectFolders));
        }

        public abstract void RefreshProjectFiles();

        public virtual void OnProjectFilesChanged(ProjectFilesChangedEvent projectFilesChanged)
        {
        }

        public virtual void OnProjectFoldersChanged(ProjectFoldersChangedEvent projectFoldersChanged)
        {
        }

        public abstract void OnDispose(bool disposing);

        protected void UpdateProjectFilesPropertyChangedEvent(bool subscribe)
        {
        }

        protected void RaisePropertyChangedEvents()
        {
            RaisePropertyChanged(nameof(ProjectFiles));
            RaisePropertyChanged(nameof(ProjectFolders));
        }

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public void Dispose()
        {
            OnDispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
