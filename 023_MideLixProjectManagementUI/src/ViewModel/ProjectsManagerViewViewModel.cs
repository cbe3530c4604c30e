/*
 * Keeps the manager view's list of project cards: it builds a card for every project, sorts them
 * through the sorting service, narrows them by the search text and the filter announced on the
 * event aggregator, and keeps the selection in step with what remains visible. Selecting exactly
 * one card loads that card's detail view model. Project tabs hold their own detail view models,
 * created and loaded on request and disposed when closed. The sorting settings are read in the
 * constructor before the first load, so the first sort uses the saved option. Dropped files are
 * opened and the resulting project is selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DockManager;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.ProjectManagement;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    /// <summary>
    /// The manager view's project list: the cards of all projects, sorted as chosen (and saved), narrowed by the search
    /// text and the explorer bar's filters, with the selection kept across changes; projects opened in their own tabs;
    /// files dropped on the view.
    /// </summary>
    public class ProjectsManagerViewViewModel : ViewModelBase, IProjectsManagerViewViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IProjectCardViewModelBuilder _projectCardViewModelBuilder;
        private readonly IProjectDetailViewModelBuilder _projectDetailViewModelBuilder;
        private readonly IProjectFilteringService _filteringService;
        private readonly IProjectSortingService _sortingService;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IDragDropFileOpeningStrategy _dragDropFileOpeningStrategy;
        private readonly IApplicationDispatcher _dispatcher;
        /// <summary>
        /// Tokens of the constructor's subscriptions, ended in Dispose; the server-sync
        /// subscription is kept apart because it is turned on and off separately.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private IDisposable _syncSubscription;
        /// <summary>
        /// Filter from the last filter event; null until one arrives, and passed to the filtering
        /// service as it is.
        /// </summary>
        private IProjectFilter _projectFilter;
        /// <summary>
        /// Never null: it starts empty, and the selection setter turns a null value into an empty
        /// list.
        /// </summary>
        private List<IProjectCardViewModel> _selectedProjects = new List<IProjectCardViewModel>();

        public ProjectsManagerViewViewModel(IEventAggregator eventAggregator, IProjectManagementService projectManagementService,
            IProjectCardViewModelBuilder projectCardViewModelBuilder, IProjectDetailViewModelBuilder projectDetailViewModelBuilder,
            IProjectFilteringService filteringService, IProjectSortingService sortingService, IManagerCommandsService managerCommandsService,
            IDragDropFileOpeningStrategy dragDropFileOpeningStrategy, IApplicationDispatcher dispatcher,
            IGeneralNotificationsViewModel generalNotificationsViewModel, OpenInSeparateTabCommand openInSeparateTabCommand)
        {
            GeneralNotificationsViewModel = generalNotificationsViewModel;
            OpenInSeparateTabCommand = openInSeparateTabCommand;
            _eventAggregator = eventAggregator;
            _projectManagementService = projectManagementService;
            _projectCardViewModelBuilder = projectCardViewModelBuilder;
            _projectDetailViewModelBuilder = projectDetailViewModelBuilder;
            _filteringService = filteringService;
            _sortingService = sortingService;
            _managerCommandsService = managerCommandsService;
            _dragDropFileOpeningStrategy = dragDropFileOpeningStrategy;
            _dispatcher = dispatcher;
            AllProjects = new List<IProjectCardViewModel>();
            FilteredProjects = new ObservableCollection<IProjectCardViewModel>();
            OpenedProjects = new ObservableCollection<IProjectDetailViewModel>();
            ClearCommand = new DelegateCommand(() => SearchText = string.Empty);
            SortCommand = new DelegateCommand<SortingOptions>(Sort);
            ActiveTabChangedCommand = new DelegateCommand<RoutedPropertyChangedEventArgs<ContentPane>>(OnActiveTabChanged);
            CloseTabCommand = new DelegateCommand<IProjectDetailViewModel>(CloseTab);
            DropFilesCommand = new DelegateCommand<string[]>(DropFiles);
            ExpandMenuCommand = new DelegateCommand(() => IsMenuExpanded = true);
            CollapseMenuCommand = new DelegateCommand(() => IsMenuExpanded = false);
            // Each filter change is stored and at once re-applied to the full list.
            _subscriptions.Add(_eventAggregator.GetEvent<ProjectFiltersChangedEvent>().Subscribe(e =>
            {
                _projectFilter = e.ProjectFilter;
                ApplyFilter();
            }));
            _subscriptions.Add(_eventAggregator.GetEvent<NotifyForOpenProjectInTabEvent>().Subscribe(e => OpenInTab(e.SelectedProject)));
            _subscriptions.Add(_eventAggregator.GetEvent<SaveManagerViewStateEvent>().Subscribe(e => _sortingService.SaveSortingSettings()));
            _subscriptions.Add(_eventAggregator.GetEvent<SortingOptionChangedEvent>().Subscribe(e => RaisePropertyChanged(nameof(SelectedSortingOption))));
            _subscriptions.Add(_eventAggregator.GetEvent<LastSortingOptionChangedEvent>().Subscribe(e => RaisePropertyChanged(nameof(LastSelectedSortingOption))));
            // Loading the saved settings first lets LoadProjects sort by the last chosen option.
            _sortingService.GetSortingSettings();
            LoadProjects();
        }

        public DelegateCommand<RoutedPropertyChangedEventArgs<ContentPane>> ActiveTabChangedCommand { get; }

        public DelegateCommand<IProjectDetailViewModel> CloseTabCommand { get; }

        /// <summary>
        /// Files dropped on the view, opened as the drag-and-drop strategy decides.
        /// </summary>
        public DelegateCommand<string[]> DropFilesCommand { get; }

        public ObservableCollection<IProjectDetailViewModel> OpenedProjects { get; }

        /// <summary>
        /// The studio's general notifications, shown above the project list.
        /// </summary>
        public IGeneralNotificationsViewModel GeneralNotificationsViewModel { get; }

        /// <summary>
        /// Opens a card's project (its Guid is the parameter) in a tab of its own.
        /// </summary>
        public ICommand OpenInSeparateTabCommand { get; }

        public bool AreProjectsOpened
        {
            get => Get(() => AreProjectsOpened);
            set => Set(() => AreProjectsOpened, value);
        }

        public string AvailableProjectsCount
        {
            get => Get(() => AvailableProjectsCount);
            set => Set(() => AvailableProjectsCount, value);
        }

        [DependsUpon(nameof(SearchText))]
        public bool ClearButonVisible => !string.IsNullOrEmpty(SearchText);

        public DelegateCommand ClearCommand { get; }

        public ICommand CollapseMenuCommand { get; set; }

        public ICommand ExpandMenuCommand { get; set; }

        public bool IsMenuExpanded
        {
            get => Get(() => IsMenuExpanded);
            set => Set(() => IsMenuExpanded, value);
        }

        public ObservableCollection<IProjectCardViewModel> FilteredProjects { get; }

        /// <summary>
        /// Emptiness of the whole project list, not of the filtered one.
        /// </summary>
        public bool IsProjectsListEmpty => AllProjects.Count == 0;

        public SortingOptions LastSelectedSortingOption
        {
            // Both sorting options are held by the sorting service; their change notifications
            // come from the sorting events subscribed in the constructor.
            get => _sortingService.LastSelectedSortingOption;
            set => _sortingService.LastSelectedSortingOption = value;
        }

        public SortingOptions SelectedSortingOption
        {
            get => _sortingService.SelectedSortingOption;
            set => _sortingService.SelectedSortingOption = value;
        }

        public string NoProjectsInListCreateLink => StringResources.ProjectsList_EmptyProjectsList_CreateAProjectLink;

        public string NoProjectsInListDescription => StringResources.ProjectsList_EmptyProjectsList_StartTranslating;

        public string NoProjectsInListTitle => StringResources.ProjectsList_EmptyProjectsList_Title;

        public string NoSelectedProjectDescription => StringResources.ProjecsList_NoPreviewInfo;

        public string NoSelectedProjectTitle => StringResources.ProjectsList_NoPreviewTitle;

        public string SearchText
        {
            get => Get(() => SearchText);
            set
            {
                // Refiltered only when Set reports an actual change.
                if (Set(() => SearchText, value))
                {
                    ApplyFilter();
                }
            }
        }

        public List<MenuControlCommandModel> ProjectItemsSource => _managerCommandsService.GetCommandsList();

        public string SearchWatermarkText => StringResources.Watermark_SearchProject;

        /// <summary>
        /// The selected cards; a new selection is announced with its projects, and the single selected project's
        /// details are loaded.
        /// </summary>
        public IEnumerable SelectedProjects
        {
            get => _selectedProjects;
            set
            {
                // Items that are not cards are dropped, and null gives an empty selection.
                _selectedProjects = (value ?? new object[0]).OfType<IProjectCardViewModel>().ToList();
                RaisePropertyChanged(nameof(SelectedProjects));
                RaisePropertyChanged(nameof(SelectedProjectDetail));
                UpdateProjectsCount();
                // The expanders and task histories read the first selected project, so an empty selection is not announced.
                if (_selectedProjects.Count > 0)
                {
                    _eventAggregator.Publish(new SelectedProjectChangedEvent(_selectedProjects.Select(p => p.Project).ToList()));
                }
                if (_selectedProjects.Count == 1)
                {
                    // Queued on the dispatcher, so the details load after the setter returns; with
                    // two or more cards nothing is loaded and SelectedProjectDetail is null.
                    _dispatcher.BeginInvoke(() => _selectedProjects.FirstOrDefault()?.ProjectDetailViewModel.Load());
                }
            }
        }

        /// <summary>
        /// The details shown beside the list: those of the single selected project.
        /// </summary>
        public IProjectDetailViewModel SelectedProjectDetail => _selectedProjects.Count == 1 ? _selectedProjects[0].ProjectDetailViewModel : null;

        public DelegateCommand<SortingOptions> SortCommand { get; }

        public List<IProjectCardViewModel> AllProjects { get; private set; }

        /// <summary>
        /// The sort menu's entries, the chosen one marked.
        /// </summary>
        public string AlphabeticallyText => _sortingService.GenerateSortingText(SortingOptions.Alphabetically, StringResources.ProjectsManagerViewViewModel_AlphabeticallyText);

        public string CreationDateText => _sortingService.GenerateSortingText(SortingOptions.CreationDate, StringResources.ProjectsManagerViewViewModel_CreationDateText);

        public string DueDateText => _sortingService.GenerateSortingText(SortingOptions.DueDate, StringResources.ProjectsManagerViewViewModel_DueDateText);

        public string WordCountText => _sortingService.GenerateSortingText(SortingOptions.WordCount, StringResources.ProjectsManagerViewViewModel_WordCountText);

        /// <summary>
        /// Builds a card for each project and sorts them as last saved.
        /// </summary>
        public void LoadProjects()
        {
            // Taken before the cards are replaced, so the event below fires only when the list
            // turns from empty to non-empty or back, e.g. going from 0 to 3 projects publishes
            // false.
            var wasEmpty = AllProjects.Count == 0;
            // The previous cards are disposed before new ones replace them.
            AllProjects.ForEach(p => p.Dispose());
            // A null project list from the service counts as no projects.
            var projects = _projectManagementService.Projects ?? new IProject[0];
            // Every project gets a new card, and the sorting service orders them by the last
            // chosen option.
            AllProjects = _sortingService.SortOnFirstLoad(projects.Select(_projectCardViewModelBuilder.GetProjectCardViewModel).ToList(),
                _sortingService.LastSelectedSortingOption);
            RaisePropertyChanged(nameof(IsProjectsListEmpty));
            if (wasEmpty != IsProjectsListEmpty)
            {
                _eventAggregator.Publish(new AvailableProjectsChangedEvent(IsProjectsListEmpty));
            }
            RaiseSortingTexts();
            // Re-applies search and filter so the visible cards are the new ones.
            ApplyFilter();
        }

        public void RefreshService()
        {
            LoadProjects();
            // Listeners get the reloaded cards after the visible list and the selection have been
            // rebuilt.
            _eventAggregator.Publish(new ProjectsRefreshedEvent(AllProjects));
        }

        public void SubscribeToServerSyncronization()
        {
            // Any earlier subscription is ended first, so repeated calls leave only one.
            _syncSubscription?.Dispose();
            // The reload is queued on the dispatcher rather than run inside the event handler.
            _syncSubscription = _eventAggregator.GetEvent<ProjectListSyncCompleteEvent>().Subscribe(e => _dispatcher.BeginInvoke(RefreshService));
        }

        public void UnSubscribeToServerSyncronization()
        {
            _syncSubscription?.Dispose();
            _syncSubscription = null;
        }

        /// <summary>
        /// Sorts by the option; choosing the current option again reverses the order.
        /// </summary>
        private void Sort(SortingOptions option)
        {
            AllProjects = _sortingService.Sort(AllProjects, option);
            // The chosen order is saved at once, not only when the view state is saved.
            _sortingService.SaveSortingSettings();
            RaiseSortingTexts();
            ApplyFilter();
            _eventAggregator.Publish(new SortingAppliedEvent(option, false));
        }

        private void ApplyFilter()
        {
            // The full list is filtered each time, so a cleared search or filter brings hidden
            // cards back.
            var filtered = _filteringService.FilterProjects(AllProjects, SearchText, _projectFilter);
            // The service returns the cards to show and, through the out parameter, which cards
            // are to be selected among them given the previous selection.
            var shown = _filteringService.PopulateFilteredProjects(filtered, _selectedProjects, out var selected).ToList();
            // The collection is emptied and refilled rather than replaced, since the property is
            // get-only and bindings hold this instance.
            FilteredProjects.Clear();
            shown.ForEach(FilteredProjects.Add);
            var selection = selected.ToList();
            // The selection is reassigned only when it differs, which avoids re-announcing it and
            // reloading details on every filter pass; when it does differ, the setter refreshes
            // the count and announces the new selection.
            if (!selection.SequenceEqual(_selectedProjects))
            {
                SelectedProjects = selection;
            }
            UpdateProjectsCount();
            // The first selected card, or null when nothing is selected, goes out with the visible
            // list.
            _eventAggregator.Publish(new ProjectsFilteredEvent(FilteredProjects.ToList(), _selectedProjects.FirstOrDefault()));
        }

        private void UpdateProjectsCount()
        {
            // With more than one card selected the text shows selected out of visible, e.g. 2 of
            // 10; otherwise visible out of all, e.g. 10 of 25.
            AvailableProjectsCount = _selectedProjects.Count > 1
                ? string.Format(StringResources.SelectedProjectsCountText, _selectedProjects.Count, FilteredProjects.Count)
                : string.Format(StringResources.FilteredProjectsCount, FilteredProjects.Count, AllProjects.Count);
        }

        private void RaiseSortingTexts()
        {
            RaisePropertyChanged(nameof(AlphabeticallyText));
            RaisePropertyChanged(nameof(CreationDateText));
            RaisePropertyChanged(nameof(DueDateText));
            RaisePropertyChanged(nameof(WordCountText));
        }

        private void OpenInTab(IProject project)
        {
            if (project == null)
            {
                return;
            }
            // Tabs are matched by project Guid, so opening a project twice reuses its existing tab
            // without loading it again.
            var detail = OpenedProjects.FirstOrDefault(d => d.Project.Guid == project.Guid);
            if (detail == null)
            {
                detail = _projectDetailViewModelBuilder.GetProjectDetailViewModel(project);
                // Loaded before being added, so the tab's grids are already filled when it
                // appears.
                detail.Load();
                OpenedProjects.Add(detail);
                // The flag and its count event change only when a tab is added.
                AreProjectsOpened = true;
                _eventAggregator.Publish(new OpenedProjectTabsCountChangedEvent(AreProjectsOpened));
            }
            // Published for new and existing tabs alike.
            _eventAggregator.Publish(new OpenProjectDetailEvent(project, detail));
        }

        private void CloseTab(IProjectDetailViewModel detail)
        {
            // A null detail or one not in the list is ignored, so a second close of the same tab
            // through this command does not dispose it again.
            if (detail == null || !OpenedProjects.Remove(detail))
            {
                return;
            }
            detail.Dispose();
            // The flag is recomputed from the remaining tabs and published after every successful
            // close.
            AreProjectsOpened = OpenedProjects.Count > 0;
            _eventAggregator.Publish(new OpenedProjectTabsCountChangedEvent(AreProjectsOpened));
            // Closing the last tab also announces that all tabs are closed.
            if (!AreProjectsOpened)
            {
                _eventAggregator.Publish(new AllProjectTabsClosedEvent());
            }
        }

        /// <summary>
        /// A project tab that becomes active makes its project the selected one.
        /// </summary>
        private void OnActiveTabChanged(RoutedPropertyChangedEventArgs<ContentPane> e)
        {
            // Only panes whose data context is a detail view model count; the list's own selection
            // is left unchanged.
            if (e?.NewValue?.DataContext is IProjectDetailViewModel detail)
            {
                _eventAggregator.Publish(new SelectedProjectChangedEvent(new List<IProject> { detail.Project }));
            }
        }

        private void DropFiles(string[] files)
        {
            // Nothing to open for a null or empty drop.
            if (files == null || files.Length == 0)
            {
                return;
            }
            // The strategy reports the project it opened through the out parameter; when that is
            // null the list is left alone.
            _dragDropFileOpeningStrategy.Open(files, out var project);
            if (project != null)
            {
                LoadProjects();
                // The project's card is selected only if it is visible under the current search
                // and filter; otherwise the selection becomes empty.
                SelectedProjects = FilteredProjects.Where(p => p.Project.Guid == project.Guid).ToList();
            }
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            UnSubscribeToServerSyncronization();
            AllProjects.ForEach(p => p.Dispose());
            // Each open tab's detail view model is disposed through a copy of the collection, as
            // the cards were above.
            OpenedProjects.ToList().ForEach(d => d.Dispose());
        }
    }
}
