/*
 * Holds the explorer bar's state: the feedback and filter view models it is given, a count of
 * applied filters taken from ProjectFiltersChangedEvent, and two expander flags. The flags are
 * read from the given settings group when the object is constructed. They are written back when
 * SaveManagerViewStateEvent arrives and when the user settings service raises
 * FlushingUserSettings. SetFilter is called on the filters view model last, after the
 * subscriptions exist. Dispose unhooks the flush handler and both subscriptions.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.ViewModel.ExplorerBar
{
    /// <summary>
    /// The manager view's explorer bar: the project filters with the count of filters in force, and the feedback form.
    /// Which of its expanders are open is kept in the settings group it is given.
    /// </summary>
    public class ManagerViewExplorerBarViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Keys under which the two expander states are stored in the settings group passed to the
        /// constructor.
        /// </summary>
        private const string FiltersExpandedSetting = "IsFiltersExpanded";
        private const string FeedbackExpandedSetting = "IsFeedbackExpanded";

        private readonly ISettingsGroup _settings;
        private readonly IUserSettingsService _userSettingsService;
        private readonly IDisposable _filtersChanged;
        private readonly IDisposable _saveState;

        public ManagerViewExplorerBarViewModel(IManagerFeedbackViewModel managerFeedbackViewModel, IProjectsFiltersViewModel projectsFiltersViewModel,
            IEventAggregator eventAggregator, ISettingsGroup settings, IUserSettingsService userSettingsService)
        {
            ManagerFeedbackViewModel = managerFeedbackViewModel;
            ProjectsFiltersViewModel = projectsFiltersViewModel;
            _settings = settings;
            _userSettingsService = userSettingsService;
            // The second arguments are the defaults passed for each flag: filters expanded,
            // feedback collapsed.
            IsFiltersExpanded = _settings.GetSetting(FiltersExpandedSetting, true);
            IsFeedbackExpanded = _settings.GetSetting(FeedbackExpandedSetting, false);
            // The count comes only from this event; nothing here derives it from the filters
            // themselves.
            _filtersChanged = eventAggregator.GetEvent<ProjectFiltersChangedEvent>().Subscribe(e => AppliedFiltersCount = e.AppliedFiltersCount);
            // Two triggers save the flags, this event and the settings flush. Both write the same
            // values, so saving twice changes nothing.
            _saveState = eventAggregator.GetEvent<SaveManagerViewStateEvent>().Subscribe(e => SaveSettings());
            _userSettingsService.FlushingUserSettings += OnFlushingUserSettings;
            // Runs after both subscriptions are in place, so a ProjectFiltersChangedEvent it leads
            // to already updates AppliedFiltersCount.
            projectsFiltersViewModel.SetFilter();
        }

        public IManagerFeedbackViewModel ManagerFeedbackViewModel { get; }

        public IProjectsFiltersViewModel ProjectsFiltersViewModel { get; }

        public int AppliedFiltersCount
        {
            get => Get(() => AppliedFiltersCount);
            // The setter is private, so only the event subscription changes the count.
            private set => Set(() => AppliedFiltersCount, value);
        }

        /// <summary>
        /// "N filter(s) applied", or nothing while no filter is in force.
        /// </summary>
        [DependsUpon(nameof(AppliedFiltersCount))]
        public string AppliedFiltersText =>
            AppliedFiltersCount == 0 ? string.Empty
            : string.Format(AppliedFiltersCount == 1 ? StringResources.FilterProjects_SingleActiveFilters : StringResources.FilterProjects_PluralActiveFilters, AppliedFiltersCount);

        /// <summary>
        /// Bound to the expander. The value reaches the settings only when SaveSettings runs, not
        /// on every change.
        /// </summary>
        public bool IsFiltersExpanded
        {
            get => Get(() => IsFiltersExpanded);
            set => Set(() => IsFiltersExpanded, value);
        }

        public bool IsFeedbackExpanded
        {
            get => Get(() => IsFeedbackExpanded);
            set => Set(() => IsFeedbackExpanded, value);
        }

        private void OnFlushingUserSettings(object sender, EventArgs e) => SaveSettings();

        /// <summary>
        /// Copies the current flags into the typed settings under the same keys the constructor
        /// reads.
        /// </summary>
        private void SaveSettings()
        {
            _settings.GetSetting<bool>(FiltersExpandedSetting).Value = IsFiltersExpanded;
            _settings.GetSetting<bool>(FeedbackExpandedSetting).Value = IsFeedbackExpanded;
        }

        public void Dispose()
        {
            // The service's event holds a reference to this instance and would keep calling
            // SaveSettings, so it is unhooked here.
            _userSettingsService.FlushingUserSettings -= OnFlushingUserSettings;
            _filtersChanged.Dispose();
            _saveState.Dispose();
        }
    }
}
