/*
 * Keeps a folder tree for the first selected project and reports which folder is selected. On
 * SelectedProjectChangedEvent it clears the tree and the selection. For a project the manager
 * commands service supports, it then builds ProjectFileData in the source language and adds one
 * root node per root folder. A node's IsSelected setter calls back into SelectedFolder, and that
 * setter publishes SelectedFolderChangedEvent with the local paths of the folder's files. The
 * expander's open state is exchanged through an event pair:
 * ManagerFolderStructureExpanderSelectedEvent sets it, and gaining focus publishes the button
 * event with the current state.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Common.Files;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.ManagerFolderStructure
{
    /// <summary>
    /// Folder tree of the selected project's source files. Selecting a folder announces the paths of the files in it
    /// and below it, which narrows the project's file lists to that folder.
    /// </summary>
    public class FolderStructureViewModel : ViewModelBase, IFolderStructureViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IFile _file;
        private readonly IDirectory _directory;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IStudioTelemetryRegistrationService _telemetryRegistrationService;
        private readonly IDisposable _selectedProjectChanged;
        private readonly IDisposable _expanderSelected;
        /// <summary>
        /// The first project of the last selection. While it is null, folder selections publish
        /// nothing and expander events are ignored.
        /// </summary>
        private IProject _project;

        public FolderStructureViewModel(IEventAggregator eventAggregator, IManagerCommandsService managerCommandsService, IFile file, IDirectory directory,
            ILoggerFactory loggerFactory, IStudioTelemetryRegistrationService telemetryRegistrationService)
        {
            _eventAggregator = eventAggregator;
            _managerCommandsService = managerCommandsService;
            _file = file;
            _directory = directory;
            _loggerFactory = loggerFactory;
            _telemetryRegistrationService = telemetryRegistrationService;
            Folders = new ObservableCollection<FolderItemModel>();
            GotFocusCommand = new DelegateCommand(OnGotFocus);
            _selectedProjectChanged = _eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
            _expanderSelected = _eventAggregator.GetEvent<ManagerFolderStructureExpanderSelectedEvent>().Subscribe(OnExpanderSelected);
        }

        public ObservableCollection<FolderItemModel> Folders { get; }

        public FolderItemModel SelectedFolder
        {
            get => Get(() => SelectedFolder);
            set
            {
                // Publishes only when Set returns true and both the folder and the project are
                // non-null, so clearing the selection publishes nothing.
                if (Set(() => SelectedFolder, value) && value != null && _project != null)
                {
                    // Paths are read from the node's Folder at selection time with GetFiles(true).
                    // The event carries the project's Guid alongside them.
                    var paths = value.Folder.GetFiles(true).Select(f => f.LocalFilePath).ToList();
                    _eventAggregator.Publish(new SelectedFolderChangedEvent(_project.Guid, paths));
                }
            }
        }

        public bool IsFolderStructureExpanded
        {
            get => Get(() => IsFolderStructureExpanded);
            set => Set(() => IsFolderStructureExpanded, value);
        }

        public DelegateCommand GotFocusCommand { get; }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent e)
        {
            _project = e.SelectedProjects?.FirstOrDefault();
            Folders.Clear();
            // Runs the setter with null, which publishes no event.
            SelectedFolder = null;
            // An unsupported project is left with an empty tree; file data is built only for
            // supported ones.
            if (!_managerCommandsService.IsProjectSupported(_project))
            {
                return;
            }
            // The source language and a fresh separator and logger are passed in each time the
            // project changes.
            var fileData = new ProjectFileData(_project, _project.SourceLanguage, new AutomaticTasksSeparator(), _file, _directory,
                _loggerFactory.CreateLogger<ProjectFileData>(), _telemetryRegistrationService);
            foreach (var root in fileData.GetRootFolders())
            {
                // Roots are labelled with the project's name, while child nodes use their folder's
                // name. All nodes share the same callback, so selecting any node in the tree sets
                // SelectedFolder.
                Folders.Add(new FolderItemModel(root, _project.Name, folder => SelectedFolder = folder));
            }
        }

        private void OnExpanderSelected(ManagerFolderStructureExpanderSelectedEvent e)
        {
            // Only events for the project currently held open or close the expander.
            if (_project != null && e.ProjectId.Equals(_project.Guid))
            {
                IsFolderStructureExpanded = e.IsVisible;
            }
        }

        private void OnGotFocus()
        {
            if (_project != null)
            {
                // On focus, reports the expander's current state together with the project's Guid.
                _eventAggregator.Publish(new ManagerFolderStructureExpanderButtonSelectedEvent(_project.Guid, IsFolderStructureExpanded));
            }
        }

        /// <summary>
        /// Releases both aggregator subscriptions.
        /// </summary>
        public void Dispose()
        {
            _selectedProjectChanged.Dispose();
            _expanderSelected.Dispose();
        }
    }
}
