/*
 * Keeps the project list filter (status, type, customer and four optional due/created date bounds)
 * in step with a settings group, and publishes the combined filter whenever a selection changes.
 * Each date setter rebuilds its own IProjectFilter and calls SetFilter, which gathers all
 * non-empty filters into one CompoundProjectFilter and publishes it through the event aggregator.
 * LoadSettings and SetDefaultSelections set a loading flag so the many setter calls inside them
 * publish nothing, then publish once at the end. Saving happens on the manager-view save event and
 * on the settings flush, while outside settings changes trigger a reload unless a save is in
 * progress.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Filters;
using MideLix.ProjectManagement.UI.Interfaces;
using System.Windows.Input;

namespace MideLix.ProjectManagement.UI.ViewModel.ExplorerBar
{
    /// <summary>
    /// ViewModel for Manager View project filters
    /// Contains Status, Type, and Date filters
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Major", "C#/OverloadedFunctionsParametersMustBeGroupedTogetherCheck:OverloadedFunctionsParametersMustBeGroupedTogetherCheck", Justification = "<Pending>")]

    public class ProjectsFiltersViewModel : AbstractProjectFiltersViewModel, IProjectsFiltersViewModel
    {
        #region "Variables, Constructors & Properties"
        /// <summary>
        /// The base class gets the same settings and aggregator; these copies are what this class's
        /// own loading, saving and publishing use.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IUserSettingsService _settingsService;
        private readonly ISettingsGroup _settings;

        // Flag to prevent circular event handling during settings save
        private bool _isSavingSettings = false;

        /// <summary>
        /// Date bound filters, replaced by the matching Selected… setter on every change and handed
        /// to SetFilter and SaveSettings.
        /// </summary>
        private IProjectFilter _dueDateFrom;
        private IProjectFilter _dueDateTo;
        private IProjectFilter _createdFrom;
        private IProjectFilter _createdTo;

        /// <summary>
        /// While true, SetFilter skips publishing, so a batch of property changes ends in one
        /// publish instead of one per setter.
        /// </summary>
        private bool _isLoadingSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="settingsService"></param>
        /// <param name="projectsProvider"></param>
        /// <param name="studioWindow"></param>
        public ProjectsFiltersViewModel(ISettingsGroup settings,
                                        IEventAggregator eventAggregator,
                                        IUserSettingsService settingsService,
                                        IProjectsProvider projectsProvider,
                                        IStudioWindow studioWindow)
            : base(settings, eventAggregator, projectsProvider, studioWindow)
        {
            // Fields are assigned before InitializeFilters and LoadSettings run, because
            // LoadSettings reads _settings and _settingsService and SetFilter publishes through
            // _eventAggregator.
            _settings = settings;
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;

            InitializeFilters();
            LoadSettings();

            // Commands are built after loading. The Can… checks read the date and selection
            // properties, so they reflect the restored state from the start.
            ResetDueDate = new RelayCommand(ResetDueDateCommand_Execute, CanResetDueDate);
            ResetCreatedDate = new RelayCommand(ResetCreatedDateCommand_Execute, CanResetCreatedDate);
            ResetAllFiltersCommand = new RelayCommand(ResetAllFilters_Execute, CanResetAllFilters);

            // Save the settings when the manager view state is saved
            _eventAggregator.GetEvent<SaveManagerViewStateEvent>().Subscribe(o => SaveSettings());
        }
        #endregion

        #region "Commands"
        public ICommand ResetDueDate { get; }
        public ICommand ResetCreatedDate { get; }
        public ICommand ResetAllFiltersCommand { get; }
        #endregion

        #region "Properties - Date Filters"

        /// <summary>
        /// Selected due date from filter
        /// </summary>
        [CustomValidation(typeof(ProjectsFiltersViewModel), nameof(ValidateDueDateFrom))]
        public DateTime? SelectedDueDateFrom
        {
            // The value comes from the base class's property store, keyed by this property.
            get => Get(() => SelectedDueDateFrom);
            set
            {
                // A null value always takes this branch, even if the bound is already null. The
                // filter is rebuilt with null and SetFilter runs, which publishes unless loading
                // is in progress.
                if (value == null)
                {
                    Set(() => SelectedDueDateFrom, value);
                    _dueDateFrom = new DueDateFromFilter(value, _settings);
                    SetFilter();
                    return;
                }

                // A non-null value only does work when it differs from the current one, so
                // choosing the same date again publishes nothing.
                if (SelectedDueDateFrom != value)
                {
                    if (Set(() => SelectedDueDateFrom, value))
                    {
                        _dueDateFrom = new DueDateFromFilter(SelectedDueDateFrom, _settings);
                    }
                    else
                    {
                        // When Set reports false, the filter is built with null instead of the new
                        // date. SetFilter below still runs in both branches.
                        _dueDateFrom = new DueDateFromFilter(null, _settings);
                    }
                    SetFilter();
                }
            }
        }

        /// <summary>
        /// Selected due date to filter
        /// </summary>
        [CustomValidation(typeof(ProjectsFiltersViewModel), nameof(ValidateDueDateTo))]
        public DateTime? SelectedDueDateTo
        {
            get => Get(() => SelectedDueDateTo);
            set
            {
                // Same pattern as SelectedDueDateFrom: null always rebuilds and re-applies, while
                // a non-null value must differ from the current one.
                if (value == null)
                {
                    Set(() => SelectedDueDateTo, value);
                    _dueDateTo = new DueDateToFilter(value, _settings);
                    SetFilter();
                    return;
                }

                if (SelectedDueDateTo != value)
                {
                    if (Set(() => SelectedDueDateTo, value))
                    {
                        _dueDateTo = new DueDateToFilter(SelectedDueDateTo, _settings);
                    }
                    else
                    {
                        // The filter falls back to null when Set reports false.
                        _dueDateTo = new DueDateToFilter(null, _settings);
                    }
                    SetFilter();
                }
            }
        }

        /// <summary>
        /// Selected created from filter
        /// </summary>
        [CustomValidation(typeof(ProjectsFiltersViewModel), nameof(ValidateCreatedFrom))]
        public DateTime? SelectedCreatedFrom
        {
            get => Get(() => SelectedCreatedFrom);
            set
            {
                // Same flow as the due date setters, producing a CreatedFromFilter.
                if (value == null)
                {
                    Set(() => SelectedCreatedFrom, value);
                    _createdFrom = new CreatedFromFilter(value, _settings);
                    SetFilter();
                    return;
                }

                if (SelectedCreatedFrom != value)
                {
                    if (Set(() => SelectedCreatedFrom, value))
                    {
                        _createdFrom = new CreatedFromFilter(SelectedCreatedFrom, _settings);
                    }
                    else
                    {
                        _createdFrom = new CreatedFromFilter(null, _settings);
                    }
                    SetFilter();
                }
            }
        }

        /// <summary>
        /// Selected created to filter
        /// </summary>
        [CustomValidation(typeof(ProjectsFiltersViewModel), nameof(ValidateCreatedTo))]
        public DateTime? SelectedCreatedTo
        {
            get => Get(() => SelectedCreatedTo);
            set
            {
                // Same flow as the other date setters, producing a CreatedToFilter.
                if (value == null)
                {
                    Set(() => SelectedCreatedTo, value);
                    _createdTo = new CreatedToFilter(value, _settings);
                    SetFilter();
                    return;
                }

                if (SelectedCreatedTo != value)
                {
                    if (Set(() => SelectedCreatedTo, value))
                    {
                        _createdTo = new CreatedToFilter(SelectedCreatedTo, _settings);
                    }
                    else
                    {
                        _createdTo = new CreatedToFilter(null, _settings);
                    }
                    SetFilter();
                }
            }
        }
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Initialize filters with available options
        /// </summary>
        public override void InitializeFilters()
        {
            // No extra options are added here, so the status and type lists come only from the
            // base implementation.
            base.InitializeFilters();
        }

        /// <summary>
        /// Load the settings stored for the filters
        /// </summary>
        public override void LoadSettings()
        {
            // Removing before adding keeps exactly one subscription per handler, even though
            // LoadSettings runs again from _settings_SettingsChanged.
            _settings.SettingsChanged -= _settings_SettingsChanged;
            _settings.SettingsChanged += _settings_SettingsChanged;
            _settingsService.FlushingUserSettings -= UserSettingsService_FlushingUserSettings;
            _settingsService.FlushingUserSettings += UserSettingsService_FlushingUserSettings;

            // Each restored date goes through its setter, which calls SetFilter. This flag turns
            // those calls into no-ops for publishing until the final SetFilter below.
            _isLoadingSettings = true;

            // Load status and type filters from base class
            SelectedStatus = RestoreFilter(StatusItems, "ProjectStatusFilter");
            // The setting keys used here must match the ones each filter's SaveFilter writes, or
            // restored values will not round-trip.
            SelectedType = RestoreFilter(TypeItems.ToList(), "ProjectTypeFilter");

            // Load date filters
            SelectedDueDateFrom = GetSavedFilterValue("ManagerViewProjectDueDateFromFilter");
            SelectedDueDateTo = GetSavedFilterValue("ManagerViewProjectDueDateToFilter");
            SelectedCreatedFrom = GetSavedFilterValue("ManagerViewProjectCreatedFromFilter");
            SelectedCreatedTo = GetSavedFilterValue("ManagerViewProjectCreatedToFilter");

            _isLoadingSettings = false;

            // The single publish for the whole load, run after the flag is cleared so it carries
            // the fully restored filter.
            SetFilter();
        }

        /// <summary>
        /// Save the settings in the settingsgroup
        /// </summary>
        public override void SaveSettings()
        {
            try
            {
                // While true, SettingsChanged events raised by the writes below do not re-enter
                // LoadSettings in the middle of saving.
                _isSavingSettings = true;

                // Save status and type filters
                SelectedStatus.SaveFilter();
                // Each filter object writes its own value. This method only decides which filters
                // get saved.
                SelectedType.SaveFilter();

                // Save date filters
                _dueDateFrom.SaveFilter();
                _dueDateTo.SaveFilter();
                _createdFrom.SaveFilter();
                _createdTo.SaveFilter();
            }
            finally
            {
                // Cleared in finally, so a SaveFilter that throws does not leave later outside
                // changes ignored.
                _isSavingSettings = false;
            }
        }

        /// <summary>
        /// Set the default selected items for the filters
        /// </summary>
        public override void SetDefaultSelections()
        {
            // Suppresses the publish from each reset setter below; one publish follows at the end.
            _isLoadingSettings = true;

            // Reset status and type filters to defaults
            SelectedStatus = StatusItems[0];
            // Indexing [0] requires StatusItems and TypeItems to be non-empty. Customer uses
            // FirstOrDefault, so an empty list gives null, which SetFilter then leaves out.
            SelectedType = TypeItems[0];
            SelectedCustomer = CustomerItems.FirstOrDefault();

            // Reset date filters
            SelectedDueDateFrom = null;
            SelectedDueDateTo = null;
            SelectedCreatedFrom = null;
            SelectedCreatedTo = null;

            _isLoadingSettings = false;

            // Publishes the reset filter once. CanResetAllFilters compares against these same
            // defaults.
            SetFilter();
        }

        /// <summary>
        /// Apply the selected filters to the project 
        /// </summary>
        public override void SetFilter()
        {
            // Null filters and filters whose Id is the empty string are dropped, so unset
            // selections do not take part in the compound filter.
            List<IProjectFilter> filters = new IProjectFilter[]
            {
                SelectedStatus,
                SelectedType,
                SelectedCustomer,
                _dueDateFrom,
                _dueDateTo,
                _createdFrom,
                _createdTo
            }
            .Where(f => f != null && f.Id != "")
            .ToList();

            // Create compound filter
            CompoundProjectFilter filter = filters.Count > 0
                ? new CompoundProjectFilter(filters)
                : null;

            // Publish event if not loading
            if (!_isLoadingSettings)
            {
                // The count sent is the number of active filters; for example, a status plus one
                // due date bound gives 2.
                _eventAggregator?.Publish(new ProjectFiltersChangedEvent(filter, filters.Count));
            }
        }

        /// <summary>
        /// Validate the due date from date against the to
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static ValidationResult ValidateDueDateFrom(object obj, ValidationContext context)
        {
            // Registered through CustomValidation on SelectedDueDateFrom. The opposite bound is
            // read from the view model instance in the validation context.
            DateTime? fromDate = obj as DateTime?;
            ProjectsFiltersViewModel vm = context.ObjectInstance as ProjectsFiltersViewModel;

            // A null start becomes DateTime.MinValue, so clearing the start never fails
            // validation.
            DateTime from = fromDate ?? DateTime.MinValue;
            if (vm.SelectedDueDateTo.HasValue)
            {
                // The comparison is strict, so equal start and end dates pass. A start of 10 March
                // with an end of 5 March fails, and the message shows 5 March.
                if (from > vm.SelectedDueDateTo)
                {
                    return new ValidationResult(string.Format(StringResources.FilterProjects_StartDateValidation, vm.SelectedDueDateTo.Value.ToShortDateString()));
                }
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Validate the due date to date against from
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static ValidationResult ValidateDueDateTo(object obj, ValidationContext context)
        {
            DateTime? toDate = obj as DateTime?;
            ProjectsFiltersViewModel vm = context.ObjectInstance as ProjectsFiltersViewModel;

            // A null end becomes DateTime.MaxValue, so clearing the end never fails against any
            // start.
            DateTime to = toDate ?? DateTime.MaxValue;
            if (vm.SelectedDueDateFrom.HasValue)
            {
                // With a start of 10 March, an end of 9 March fails and the message shows the
                // start date, while 10 March passes.
                if (to < vm.SelectedDueDateFrom)
                {
                    return new ValidationResult(string.Format(StringResources.FilterProjects_EndDateValidation, vm.SelectedDueDateFrom.Value.ToShortDateString()));
                }
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Validate the created from date against the to
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static ValidationResult ValidateCreatedFrom(object obj, ValidationContext context)
        {
            DateTime? fromDate = obj as DateTime?;
            ProjectsFiltersViewModel vm = context.ObjectInstance as ProjectsFiltersViewModel;

            // Same rule as the due date start: null is treated as unbounded and only a start
            // strictly after the end fails.
            DateTime from = fromDate ?? DateTime.MinValue;
            if (vm.SelectedCreatedTo.HasValue)
            {
                if (from > vm.SelectedCreatedTo)
                {
                    return new ValidationResult(string.Format(StringResources.FilterProjects_StartDateValidation, vm.SelectedCreatedTo.Value.ToShortDateString()));
                }
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Validate the created to date against from
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static ValidationResult ValidateCreatedTo(object obj, ValidationContext context)
        {
            DateTime? toDate = obj as DateTime?;
            ProjectsFiltersViewModel vm = context.ObjectInstance as ProjectsFiltersViewModel;

            // Same rule as the due date end: null is treated as unbounded and only an end strictly
            // before the start fails.
            DateTime to = toDate ?? DateTime.MaxValue;
            if (vm.SelectedCreatedFrom.HasValue)
            {
                if (to < vm.SelectedCreatedFrom)
                {
                    return new ValidationResult(string.Format(StringResources.FilterProjects_EndDateValidation, vm.SelectedCreatedFrom.Value.ToShortDateString()));
                }
            }

            return ValidationResult.Success;
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Get saved date filter value
        /// </summary>
        /// <param name="settingId"></param>
        /// <returns></returns>
        private DateTime? GetSavedFilterValue(string settingId)
        {
            // The stored value is text, and DateTime.TryParse reads it with the current culture
            // settings.
            Setting<string> setting = _settings.GetSetting<string>(settingId);
            if (DateTime.TryParse(setting, out DateTime result))
            {
                return result;
            }
            // A value that is missing or cannot be parsed as a date yields null, the same as no
            // bound.
            return null;
        }

        #endregion

        #region "Event Handlers"
        /// <summary>
        /// Handle changes to the settings so other views can access the latest changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _settings_SettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            // Writes made by this view model's own SaveSettings are skipped. Any other change
            // reloads every filter and republishes once.
            if (!_isSavingSettings)
            {
                LoadSettings();
            }
        }

        /// <summary>
        /// Handles flushing settings before Studio restart/close
        /// </summary>
        private void UserSettingsService_FlushingUserSettings(object sender, EventArgs e)
        {
            // Persists the current selections when the user settings are flushed, independent of
            // the manager-view save event.
            SaveSettings();
        }
        #endregion

        #region "Commands"

        /// <summary>
        /// Check whether the selected created date can be reset
        /// </summary>
        /// <returns></returns>
        private bool CanResetCreatedDate()
        {
            // Enabled while either created date bound is set; ResetCreatedDateCommand_Execute
            // clears both.
            return SelectedCreatedFrom.HasValue || SelectedCreatedTo.HasValue;
        }

        /// <summary>
        /// Reset created date selection to null
        /// </summary>
        private void ResetCreatedDateCommand_Execute()
        {
            // Each assignment goes through the setter, so clearing both bounds publishes once per
            // bound.
            SelectedCreatedFrom = null;
            SelectedCreatedTo = null;
        }

        /// <summary>
        /// Check whether the selected due date can be reset
        /// </summary>
        /// <returns></returns>
        private bool CanResetDueDate()
        {
            // Enabled while either due date bound is set.
            return SelectedDueDateFrom.HasValue || SelectedDueDateTo.HasValue;
        }

        /// <summary>
        /// Reset due date selection to null
        /// </summary>
        private void ResetDueDateCommand_Execute()
        {
            // Clears both due date bounds through their setters, publishing after each one.
            SelectedDueDateFrom = null;
            SelectedDueDateTo = null;
        }

        /// <summary>
        /// Reset all filters to default values
        /// </summary>
        private void ResetAllFilters_Execute()
        {
            // Unlike the per-date resets, this publishes only once, because SetDefaultSelections
            // batches its changes behind the loading flag.
            SetDefaultSelections();
        }

        /// <summary>
        /// Check whether any filter can be reset (not all are at default)
        /// </summary>
        /// <returns></returns>
        private bool CanResetAllFilters()
        {
            // Check if any filter is not at its default value
            return CanResetDueDate() ||
                   CanResetCreatedDate() ||
                   SelectedStatus != StatusItems[0] ||
                   SelectedType != TypeItems[0] ||
                   SelectedCustomer != CustomerItems.FirstOrDefault();
        }
        #endregion
    }
}
