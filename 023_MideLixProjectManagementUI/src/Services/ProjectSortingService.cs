/*
 * Sorts project cards by one of four options and stores the chosen option in user settings.
 * Repeating the same option flips the direction, while choosing a different one sorts ascending.
 * SelectedSortingOption holds the option after an ascending sort and None after a descending one,
 * while LastSelectedSortingOption holds the last of the four options applied. Setting either
 * property publishes a change event only when the value differs. GetSortingSettings restores the
 * ascending flag that SortOnFirstLoad reads, so it should run first; SaveSortingSettings writes
 * the state back.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using System.Linq;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Settings;

namespace MideLix.ProjectManagement.UI.Services
{
    public class ProjectSortingService : ViewModelBase, IProjectSortingService
    {
        private readonly IUserSettingsService _userSettingsService;
        private readonly IEventAggregator _eventAggregator;
        private readonly WonderlandSettings _settings;

        private bool _isAscendingSorting;
        private SortingOptions _selectedSortingOption;
        private SortingOptions _lastSelectedSortingOption;

        public ProjectSortingService(IUserSettingsService userSettingsService, IEventAggregator eventAggregator)
        {
            _userSettingsService = userSettingsService;
            _eventAggregator = eventAggregator;

            // The settings group is read once, here; the load and save methods both handle a null
            // group.
            _settings = _userSettingsService.UserSettings.GetSettingsGroup<WonderlandSettings>();
        }

        public SortingOptions SelectedSortingOption
        {
            get => _selectedSortingOption;
            set
            {
                if (_selectedSortingOption != value)
                {
                    _selectedSortingOption = value;
                    _eventAggregator.Publish(new SortingOptionChangedEvent(_selectedSortingOption));
                }
            }
        }

        public SortingOptions LastSelectedSortingOption
        {
            get => _lastSelectedSortingOption;
            set
            {
                if (_lastSelectedSortingOption != value)
                {
                    _lastSelectedSortingOption = value;
                    _eventAggregator.Publish(new LastSortingOptionChangedEvent(_lastSelectedSortingOption));
                }
            }
        }

        public void GetSortingSettings()
        {
            if (_settings != null)
            {
                ApplySortingSettings(
                    _settings.SelectedSortingOption,
                    _settings.LastSelectedSortingOption,
                    _settings.IsAscendingSorting
                );
                
            }
            else
            {
                // Without stored settings, both options default to creation date with the
                // ascending flag off. A first-load sort by creation date then runs descending and
                // leaves SelectedSortingOption at None.
                ApplySortingSettings(
                    SortingOptions.CreationDate,
                    SortingOptions.CreationDate,
                    false 
                );
            }
        }

        public void SaveSortingSettings()
        {
            if (_settings == null) return;

            _settings.SelectedSortingOption = SelectedSortingOption;
            _settings.LastSelectedSortingOption = LastSelectedSortingOption;
            // The saved flag is derived from the selection: any value other than None counts as
            // ascending, because the four option branches of SortProjects set None only after a
            // descending sort.
            _settings.IsAscendingSorting = SelectedSortingOption != SortingOptions.None;
            _userSettingsService.UserSettings.AddSettingsGroup(_settings);
        }

        public List<IProjectCardViewModel> Sort(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions)
        {
            return SortProjects(allProjects, sortingOptions, false);
        }

        public List<IProjectCardViewModel> SortOnFirstLoad(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions)
        {
            return SortProjects(allProjects, sortingOptions, isFirstLoad: true);
        }

        public List<IProjectCardViewModel> SortProjects(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions, bool isFirstLoad)
        {
            // On first load the restored flag alone decides the direction; otherwise the sort is
            // ascending when the requested option differs from the selected one. Example: with
            // Alphabetically selected, requesting Alphabetically sorts descending and sets None,
            // and a second request sorts ascending again.
            var isNewSortingOptionSelected = isFirstLoad ? _isAscendingSorting : SelectedSortingOption != sortingOptions;

            switch (sortingOptions)
            {
                case SortingOptions.Alphabetically:

                    allProjects = isNewSortingOptionSelected
                        ? allProjects.OrderBy(p => p.Name).ToList()
                        : allProjects.OrderByDescending(p => p.Name).ToList();
                    
                    SelectedSortingOption = isNewSortingOptionSelected ? SortingOptions.Alphabetically : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.Alphabetically;
                    break;
                
                case SortingOptions.CreationDate:

                    allProjects = isNewSortingOptionSelected
                        ? allProjects.OrderBy(p => p.Project.CreatedAt).ToList()
                        : allProjects.OrderByDescending(p => p.Project.CreatedAt).ToList();
                    
                    // The ascending state is recorded under the option itself, while the last
                    // option keeps the plain option for highlighting.
                    SelectedSortingOption = isNewSortingOptionSelected ? SortingOptions.CreationDate : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.CreationDate;
                    break;
                
                case SortingOptions.DueDate:

                    allProjects = isNewSortingOptionSelected
                        ? allProjects.OrderBy(p => p.Project.DueDate).ToList()
                        : allProjects.OrderByDescending(p => p.Project.DueDate).ToList();
                    
                    SelectedSortingOption = isNewSortingOptionSelected ? SortingOptions.DueDate : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.DueDate;
                    break;

                case SortingOptions.WordCount:

                    allProjects = isNewSortingOptionSelected
                        ? allProjects.OrderBy(p => p.TotalWordCount).ToList()
                        : allProjects.OrderByDescending(p => p.TotalWordCount).ToList();
                    
                    SelectedSortingOption = isNewSortingOptionSelected ? SortingOptions.WordCount : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.WordCount;
                    break;

                // Any other option, such as None, returns the list in its input order. On first
                // load, the last option is made the selected one and SortingAppliedEvent is
                // published with it and true, without sorting here.
                default:
                    if (isFirstLoad)
                    {
                        SelectedSortingOption = LastSelectedSortingOption;
                        _eventAggregator.Publish(new SortingAppliedEvent(LastSelectedSortingOption, true));
                    }
                    break;
            }

            return allProjects;
        }

        private void ApplySortingSettings(SortingOptions selected, SortingOptions last, bool isAscending)
        {
            // Going through the properties means a restored value that differs from the current
            // one publishes its change event. The ascending flag is stored without an event, and
            // only first-load sorting reads it.
            SelectedSortingOption = selected;
            LastSelectedSortingOption = last;
            _isAscendingSorting = isAscending;
        }

        public string GenerateSortingText(SortingOptions option, string baseText)
        {

            // An option is marked when it is selected (ascending), or when nothing is selected and
            // it was the last option (descending), so the active option keeps its mark in both
            // directions.
            var shouldHighlight =
                (SelectedSortingOption == SortingOptions.None &&
                 LastSelectedSortingOption == option) ||
                SelectedSortingOption == option;

            if (!shouldHighlight)
            {
                // The two spaces match the two-character "• " prefix of marked entries.
                return "  " + baseText;
            }

            return "• " + baseText;
        }
    }
}
