/*
 * Fills two grids with a project's files, one row per source-language file and one per file of
 * each target language, and shows them through filtered WPF collection views. A row is shown only
 * when it belongs to the folder last announced for this project and its name contains the search
 * text. Changing either of these refreshes both views and the result announcement. Load must run
 * before the views exist; the view properties stay null until then, so refreshes before it do
 * nothing. Folder changes and notification counts arrive through the event aggregator, and those
 * subscriptions last until Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Data;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPFTools.Collections;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.Common;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// Details pane of one project: its source and target file grids (searched by name and narrowed to the folder
    /// chosen in the folder tree), its reports and the expanders.
    /// </summary>
    public class ProjectDetailViewModel : ViewModelBase, IProjectDetailViewModel
    {
        private readonly IReportsViewModelBuilder _reportsViewModelBuilder;
        private readonly IEventAggregator _eventAggregator;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IProjectDataGridItemFactoryStrategy _strategy;
        private readonly IApplicationDispatcher _dispatcher;
        private readonly ICollectionHelper _collectionHelper;
        private readonly ILogger<ProjectDetailViewModel> _logger;
        /// <summary>
        /// Tokens of the two event subscriptions made in the constructor; Dispose ends them.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private IReportsViewModel _reportsViewModel;
        /// <summary>
        /// Paths of the files in the chosen folder, compared without regard to case. Null means no
        /// folder has been chosen yet, and then the folder test lets every row through.
        /// </summary>
        private HashSet<string> _folderFilePaths;

        public ProjectDetailViewModel(IProject project, IExpandersViewModel expandersViewModel, IReportsViewModelBuilder reportsViewModelBuilder,
            IEventAggregator eventAggregator, IManagerCommandsService managerCommandsService, IProjectDataGridItemFactoryStrategy strategy,
            IApplicationDispatcher dispatcher, ICollectionHelper collectionHelper, ILoggerFactory loggerFactory)
        {
            Project = project;
            ExpandersViewModel = expandersViewModel;
            _reportsViewModelBuilder = reportsViewModelBuilder;
            _eventAggregator = eventAggregator;
            _managerCommandsService = managerCommandsService;
            _strategy = strategy;
            _dispatcher = dispatcher;
            _collectionHelper = collectionHelper;
            _logger = loggerFactory.CreateLogger<ProjectDetailViewModel>();
            ProjectSourceFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();
            ProjectTargetFiles = new ObservableImmutableList<IProjectFileDataGridItemModel>();
            ClearCommand = new DelegateCommand(() => SearchText = string.Empty);
            // Never executable, since its can-execute test always returns false.
            DisabledCommand = new DelegateCommand(() => { }, () => false);
            SwitchToOldViewCommand = new DelegateCommand(() => _eventAggregator.Publish(new SwitchToProjectsViewEvent()));
            // Both tabs are enabled from the support check once, at construction; they are not
            // recomputed if support changes later.
            IsFilesTabEnabled = IsSupportedProject;
            IsSettingsTabEnabled = IsSupportedProject;
            _subscriptions.Add(_eventAggregator.GetEvent<SelectedFolderChangedEvent>().Subscribe(OnSelectedFolderChanged));
            _subscriptions.Add(_eventAggregator.GetEvent<HasNotificationsEvent>().Subscribe(e =>
            {
                // The event carries notifications for any project; only those for this project's
                // Guid change the flag, which is true when at least one notification is listed.
                if (e.ProjectId == Project.Guid)
                {
                    HasNotifications = e.Notifications.Count > 0;
                }
            }));
        }

        public IProject Project { get; }

        public IExpandersViewModel ExpandersViewModel { get; }

        /// <summary>
        /// Built on the first read and kept; Dispose only disposes it if it was built.
        /// </summary>
        public IReportsViewModel ReportsViewModel => _reportsViewModel ?? (_reportsViewModel = _reportsViewModelBuilder.GetReportsViewModel(Project));

        public string Name => Project.Name;

        public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(Project);

        /// <summary>
        /// Shown for a cloud project that has no local copy yet.
        /// </summary>
        public bool IsDownloadProjectToViewDetailsVisible => Project.IsCloudBased && !Project.Exists;

        public DelegateCommand ClearCommand { get; }

        public DelegateCommand DisabledCommand { get; }

        public DelegateCommand SwitchToOldViewCommand { get; }

        public ObservableImmutableList<IProjectFileDataGridItemModel> ProjectSourceFiles { get; }

        public ObservableImmutableList<IProjectFileDataGridItemModel> ProjectTargetFiles { get; }

        public ICollectionView FilesListItemsSource { get; private set; }

        public ICollectionView FilesListItemsTarget { get; private set; }

        public string SearchText
        {
            get => Get(() => SearchText);
            set
            {
                // The views are refreshed only when Set reports that the text actually changed.
                if (Set(() => SearchText, value))
                {
                    RefreshViews();
                }
            }
        }

        [DependsUpon(nameof(SearchText))]
        public bool ClearButonVisible => !string.IsNullOrEmpty(SearchText);

        [DependsUpon(nameof(SearchText))]
        public string SearchResultsAnnouncementText
        {
            get
            {
                if (string.IsNullOrEmpty(SearchText))
                {
                    return string.Empty;
                }
                // Counts matches across both grids with the same test the views use, e.g. 3
                // matching source rows and 5 matching target rows give 8.
                var found = ProjectSourceFiles.Concat(ProjectTargetFiles).Count(IsShown);
                return found == 0 ? StringResources.SearchFiles_NoItemsFound : string.Format(StringResources.SearchFiles_ItemsFound, found);
            }
        }

        public string SearchWatermarkText => StringResources.Watermark_SearchFiles;

        public string FilesCountText => string.Format(StringResources.FilesCountText, ProjectSourceFiles.Count + ProjectTargetFiles.Count);

        /// <summary>
        /// The project's source files by role: translatable, and where there are any, localizable and reference.
        /// </summary>
        public string FilesOverview
        {
            get
            {
                var files = ProjectSourceFiles.Select(f => f.ProjectFile).ToList();
                var translatable = files.Count(f => f.FileRole == FileRole.Translatable);
                var localizable = files.Count(f => f.FileRole == FileRole.Localizable);
                var reference = files.Count(f => f.FileRole == FileRole.Reference);
                // Any localizable file selects the three-count text, even if there are no
                // reference files; otherwise reference files decide between the two-count text and
                // the translatable count alone. Example: 4 translatable, 0 localizable and 2
                // reference give the translatable-and-reference text with 4 and 2.
                if (localizable > 0)
                {
                    return string.Format(StringResources.FilesCount_Translatable_Localizable_Reference, translatable, localizable, reference);
                }
                return reference > 0
                    ? string.Format(StringResources.FilesCount_Translatable_Reference, translatable, reference)
                    : string.Format(StringResources.FilesCount_Translatable, translatable);
            }
        }

        public bool IsFilesTabEnabled
        {
            get => Get(() => IsFilesTabEnabled);
            set => Set(() => IsFilesTabEnabled, value);
        }

        public bool IsSettingsTabEnabled
        {
            get => Get(() => IsSettingsTabEnabled);
            set => Set(() => IsSettingsTabEnabled, value);
        }

        public string NotSupportedProjectDescription => StringResources.GroupedFiles_CannotOpenProject_Details;

        public string NotSupportedProjectSwitchToOldView => StringResources.GroupedFiles_CannotOpenProject_SwitchDetails;

        public string NotSupportedProjectTitle => StringResources.GroupedFiles_CannotOpenProject;

        public string ProjectNotDownloadedText => StringResources.ProjectNotDownloadedText;

        public string ProjectsView => StringResources.GroupedFiles_CannotOpenProject_ProjectsView;

        /// <summary>
        /// The grid's selected rows; setting them announces their files as the selected files of the project.
        /// </summary>
        public IEnumerable SelectedTargetFiles
        {
            get => Get(() => SelectedTargetFiles);
            set
            {
                Set(() => SelectedTargetFiles, value);
                // A null selection becomes an empty list, and selected objects that are not file
                // rows are dropped.
                var files = (value ?? new object[0]).OfType<IProjectFileDataGridItemModel>().Select(i => i.ProjectFile).ToList();
                // Published on every assignment, whether or not Set saw a change.
                _eventAggregator.Publish(new SelectedFilesChangedEvent(Project.Guid, files));
            }
        }

        public Dictionary<string, Image> SourceLanguageFlag { get; } = new Dictionary<string, Image>();

        public Dictionary<string, Image> TargetLanguagesFlags { get; } = new Dictionary<string, Image>();

        public bool HasNotifications
        {
            get => Get(() => HasNotifications);
            set => Set(() => HasNotifications, value);
        }

        public bool GiveFocusToCell
        {
            get => Get(() => GiveFocusToCell);
            set => Set(() => GiveFocusToCell, value);
        }

        public bool IsMarkedForDisposal { get; set; }

        /// <summary>
        /// Fills the grids with the project's files: the source language's, then each target language's.
        /// </summary>
        public void Load()
        {
            // The factory is made for this project; its Language decides which language each
            // created row belongs to, so it is set before each batch of rows.
            var factory = _strategy.CreateDataGridItemFactory(Project);
            // Clearing first lets Load run again without duplicating rows or flags.
            ProjectSourceFiles.Clear();
            ProjectTargetFiles.Clear();
            SourceLanguageFlag.Clear();
            TargetLanguagesFlags.Clear();
            factory.Language = Project.SourceLanguage;
            // Flags are keyed by ISO abbreviation and hold a blank 16 by 16 bitmap; a repeated
            // abbreviation replaces the earlier entry.
            SourceLanguageFlag[Project.SourceLanguage.IsoAbbreviation] = new Bitmap(16, 16);
            foreach (var file in Project.GetTranslatableFiles(Project.SourceLanguage))
            {
                ProjectSourceFiles.Add(factory.CreateFileListItem(file));
            }
            foreach (var language in Project.TargetLanguages)
            {
                factory.Language = language;
                TargetLanguagesFlags[language.IsoAbbreviation] = new Bitmap(16, 16);
                foreach (var file in Project.GetTranslatableFiles(language))
                {
                    ProjectTargetFiles.Add(factory.CreateFileListItem(file));
                }
            }
            _logger.LogDebug("{Project}: {Source} source and {Target} target files", Project.Name, ProjectSourceFiles.Count, ProjectTargetFiles.Count);
            // The collection views are created through the dispatcher on its thread, and the
            // sorting settings are applied to both lists there as well.
            _dispatcher.Invoke(() =>
            {
                FilesListItemsSource = CreateView(ProjectSourceFiles);
                FilesListItemsTarget = CreateView(ProjectTargetFiles);
                _collectionHelper.ApplySortingSettings(ProjectTargetFiles, ProjectSourceFiles);
            });
            // The view properties have plain setters that raise nothing, so bindings are told
            // here, along with the counts that depend on the new rows.
            RaisePropertyChanged(nameof(FilesListItemsSource));
            RaisePropertyChanged(nameof(FilesListItemsTarget));
            RaisePropertyChanged(nameof(FilesCountText));
            RaisePropertyChanged(nameof(FilesOverview));
        }

        private ICollectionView CreateView(ObservableImmutableList<IProjectFileDataGridItemModel> files)
        {
            var view = CollectionViewSource.GetDefaultView(files);
            // Each view filters with IsShown, so a Refresh re-evaluates the folder and search
            // tests for every row.
            view.Filter = item => IsShown((IProjectFileDataGridItemModel)item);
            return view;
        }

        private bool IsShown(IProjectFileDataGridItemModel item)
        {
            // Folder test: a row passes if its local path is in the set, or if any path in the set
            // ends in a file name equal to the row's Filename, ignoring case. For example, a set
            // holding a path that ends in report.docx admits a row named report.docx whose local
            // path is elsewhere.
            if (_folderFilePaths != null && !_folderFilePaths.Contains(item.ProjectFile.LocalFilePath)
                && !_folderFilePaths.Any(path => string.Equals(System.IO.Path.GetFileName(path), item.ProjectFile.Filename, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }
            // Search test: empty text shows every row that passed the folder test; otherwise the
            // name must contain the text anywhere, ignoring case.
            return string.IsNullOrEmpty(SearchText) || item.Name.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void OnSelectedFolderChanged(SelectedFolderChangedEvent e)
        {
            if (e.ProjectId == Project.Guid)
            {
                // A null path list becomes an empty set, which hides every row until another
                // folder is announced for this project.
                _folderFilePaths = new HashSet<string>(e.FilePaths ?? new List<string>(), StringComparer.OrdinalIgnoreCase);
                RefreshViews();
            }
        }

        private void RefreshViews()
        {
            // The views are refreshed through the dispatcher, as they were created in Load; the
            // null-conditional calls skip views that Load has not made yet.
            _dispatcher.Invoke(() =>
            {
                FilesListItemsSource?.Refresh();
                FilesListItemsTarget?.Refresh();
            });
            // The announced count uses the same filter, so it is re-raised after every refresh.
            RaisePropertyChanged(nameof(SearchResultsAnnouncementText));
        }

        public void Dispose()
        {
            // Ends both subscriptions, so events for this project no longer reach this instance.
            _subscriptions.ForEach(s => s.Dispose());
            _reportsViewModel?.Dispose();
        }
    }
}
