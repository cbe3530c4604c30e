/*
 * Shows combined confirmation statistics for the selected project as a table and a pie chart, with
 * a notice when some files lack statistics. The project, file selection and expander events are
 * subscribed to as in the analysis view model. Setting Project rebuilds the target language list,
 * selects its first item and reloads. A change of display unit, table format or language also
 * reloads. LoadStatistics gathers TranslatableFiles, merges the confirmation statistics that
 * exist, sets the partial flag, and refills the table rows and chart slices. Dispose releases the
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Common.Statistics;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Model.Chart;
using MideLix.ProjectManagement.UI.Model.Statistics;

namespace MideLix.ProjectManagement.UI.ViewModel.Statistics
{
    /// <summary>
    /// Confirmation statistics expander of the selected project: the table and pie chart of the selected files, or of
    /// the project's target files of the chosen language. Files that have no statistics are left out, and a message
    /// tells that the figures are partial.
    /// </summary>
    public class ConfirmationStatisticsViewModel : ViewModelBase, IConfirmationStatisticsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IConfirmationStatisticModelsProvider _modelsProvider;
        private readonly IPieChartHelper _pieChartHelper;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Non-source translatable files chosen for the current project. When empty, the language
        /// filter decides which files count.
        /// </summary>
        private IList<ITranslatableFile> _selectedFiles = new List<ITranslatableFile>();

        public ConfirmationStatisticsViewModel(IEventAggregator eventAggregator, IConfirmationStatisticModelsProvider modelsProvider, IPieChartHelper pieChartHelper,
            IManagerCommandsService managerCommandsService)
        {
            _eventAggregator = eventAggregator;
            _modelsProvider = modelsProvider;
            _pieChartHelper = pieChartHelper;
            _managerCommandsService = managerCommandsService;
            // SelectedDisplayUnit casts the bound index to DisplayUnit, so the names must stay in
            // the enum's value order.
            ChartDiplayUnits = Enum.GetNames(typeof(DisplayUnit)).ToList();
            // TableName and SelectedDisplayFormat both index or cast by position, so these entries
            // must follow the DisplayFormat order.
            TableDisplayFormats = new List<string> { StringResources.ConfirmationStatistics_Table_Count, StringResources.ConfirmationStatistics_Table_Percentage, StringResources.ConfirmationStatistics_Table_CountAndPercentage };
            ChartSeries = new ObservableCollection<DataItem>();
            ConfirmationStatisticModels = new ObservableCollection<ConfirmationStatisticModel>();
            LanguageSelectionItems = new ObservableCollection<LanguageItem>();
            GotFocusCommand = new DelegateCommand(OnGotFocus);
            // The Project setter reloads on every event, even when the same project is selected
            // again.
            _subscriptions.Add(_eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(e => Project = e.SelectedProjects?.FirstOrDefault()));
            _subscriptions.Add(_eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged));
            _subscriptions.Add(_eventAggregator.GetEvent<ConfirmationStatisticsExpanderSelectedEvent>().Subscribe(OnExpanderSelected));
        }

        public string ChartColors => _pieChartHelper.ChartColors;

        public IList<string> ChartDiplayUnits { get; }

        public ObservableCollection<DataItem> ChartSeries { get; }

        public ObservableCollection<ConfirmationStatisticModel> ConfirmationStatisticModels { get; }

        /// <summary>
        /// True only without a file selection and with at least two target languages. The "all"
        /// item makes one target give two items, which stays disabled.
        /// </summary>
        public bool IsLanguageSelectionEnabled => _selectedFiles.Count == 0 && LanguageSelectionItems.Count > 2;

        public bool IsPartialStatisticsMessageVisible
        {
            get => Get(() => IsPartialStatisticsMessageVisible);
            private set => Set(() => IsPartialStatisticsMessageVisible, value);
        }

        public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(Project);

        public bool IsConfirmationStatisticsExpanded
        {
            get => Get(() => IsConfirmationStatisticsExpanded);
            set => Set(() => IsConfirmationStatisticsExpanded, value);
        }

        public ObservableCollection<LanguageItem> LanguageSelectionItems { get; }

        public string PartialStatisticsMessage => StringResources.ConfirmationStatistics_PartialStatistics;

        public IProject Project
        {
            get => Get(() => Project);
            set
            {
                Set(() => Project, value);
                // Forgets the old project's file selection before LoadLanguages, so statistics
                // come from the language filter.
                _selectedFiles = new List<ITranslatableFile>();
                LoadLanguages();
            }
        }

        public DisplayFormat SelectedDisplayFormat => (DisplayFormat)SelectedIndexDisplayFormat;

        public DisplayUnit SelectedDisplayUnit => (DisplayUnit)SelectedIndexChartDisplayUnit;

        public int SelectedIndexChartDisplayUnit
        {
            get => Get(() => SelectedIndexChartDisplayUnit);
            set
            {
                // Reloads only when Set reports a new value.
                if (Set(() => SelectedIndexChartDisplayUnit, value))
                {
                    LoadStatistics();
                }
            }
        }

        public int SelectedIndexDisplayFormat
        {
            get => Get(() => SelectedIndexDisplayFormat);
            set
            {
                if (Set(() => SelectedIndexDisplayFormat, value))
                {
                    LoadStatistics();
                }
            }
        }

        public LanguageItem SelectedLanguage
        {
            get => Get(() => SelectedLanguage);
            set
            {
                if (Set(() => SelectedLanguage, value))
                {
                    LoadStatistics();
                }
            }
        }

        public IConfirmationStatistics Statistics
        {
            get => Get(() => Statistics);
            private set => Set(() => Statistics, value);
        }

        public IList<string> TableDisplayFormats { get; }

        /// <summary>
        /// The selected files, else the project's target files of the chosen language (all of them for "all").
        /// </summary>
        public IList<ITranslatableFile> TranslatableFiles
        {
            get
            {
                // Returns the file selection when there is one, and the empty list when there is
                // no project.
                if (_selectedFiles.Count > 0 || Project == null)
                {
                    return _selectedFiles;
                }
                // The "all" item holds a null language, which selects every translatable file of
                // the project.
                var language = SelectedLanguage?.Language;
                return language == null ? Project.GetTranslatableFiles() : Project.GetTranslatableFiles(language);
            }
        }

        /// <summary>
        /// Looks up the label of the chosen format. LoadStatistics raises its change so the header
        /// follows the format.
        /// </summary>
        public string TableName => TableDisplayFormats[SelectedIndexDisplayFormat];

        public DelegateCommand GotFocusCommand { get; }

        private void LoadLanguages()
        {
            // Rebuilds the list as the "all" item followed by one item per target language. For
            // example, three targets give four items.
            LanguageSelectionItems.Clear();
            if (Project != null)
            {
                LanguageSelectionItems.Add(new LanguageItem(StringResources.ConfirmationStatistics_AllLanguages, null));
                foreach (var target in Project.TargetLanguages)
                {
                    LanguageSelectionItems.Add(new LanguageItem(target.DisplayName, target));
                }
            }
            // These are computed properties, so the view is told of their new values explicitly.
            RaisePropertyChanged(nameof(IsLanguageSelectionEnabled));
            RaisePropertyChanged(nameof(IsSupportedProject));
            // Uses Set directly so the SelectedLanguage setter's own reload does not run. The call
            // below does the single reload. With no project the selection becomes null.
            Set(() => SelectedLanguage, LanguageSelectionItems.FirstOrDefault());
            LoadStatistics();
        }

        private void LoadStatistics()
        {
            var files = TranslatableFiles;
            // Files whose ConfirmationStatistics is null are dropped here.
            var statistics = files.Select(f => f.ConfirmationStatistics).Where(s => s != null).ToList();
            // For example, five files with three sets of statistics gives 3 < 5, so the partial
            // notice shows. With no files at all, 0 < 0 hides it.
            IsPartialStatisticsMessageVisible = statistics.Count < files.Count;
            // Null with no project or no statistics, which leaves the table and chart empty.
            Statistics = Project == null || statistics.Count == 0 ? null : _modelsProvider.CreateCompoundStatistics(statistics);
            ConfirmationStatisticModels.Clear();
            ChartSeries.Clear();
            if (Statistics != null)
            {
                // Table rows follow the chosen count/percentage format.
                _modelsProvider.GetConfirmationStatisticModels(Statistics, SelectedDisplayFormat).ForEach(ConfirmationStatisticModels.Add);
                // The chart always uses Count-format models, with the display unit applied by the
                // chart helper.
                _pieChartHelper.GetConfirmationSeries(new ObservableCollection<ConfirmationStatisticModel>(
                    _modelsProvider.GetConfirmationStatisticModels(Statistics, DisplayFormat.Count)), SelectedDisplayUnit).ForEach(ChartSeries.Add);
            }
            RaisePropertyChanged(nameof(ChartColors));
            RaisePropertyChanged(nameof(TableName));
            RaisePropertyChanged(nameof(TranslatableFiles));
        }

        private void OnSelectedFilesChanged(SelectedFilesChangedEvent e)
        {
            // File events for other projects, or while no project is selected, change nothing.
            if (Project == null || !e.ProjectGuid.Equals(Project.Guid))
            {
                return;
            }
            // Null counts as an empty selection, and source files and non-translatable files are
            // excluded.
            _selectedFiles = (e.SelectedFiles ?? new List<IProjectFile>()).OfType<ITranslatableFile>().Where(f => !f.IsSource).ToList();
            RaisePropertyChanged(nameof(IsLanguageSelectionEnabled));
            LoadStatistics();
        }

        private void OnExpanderSelected(ConfirmationStatisticsExpanderSelectedEvent e)
        {
            if (Project != null && e.ProjectId.Equals(Project.Guid))
            {
                // Follows the published visibility for the current project only.
                IsConfirmationStatisticsExpanded = e.IsVisible;
            }
        }

        private void OnGotFocus()
        {
            if (Project != null)
            {
                // Publishes the current expanded state for this project when the expander gains
                // focus.
                _eventAggregator.Publish(new ConfirmationStatisticsExpanderButtonSelectedEvent(Project.Guid, IsConfirmationStatisticsExpanded));
            }
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
        }
    }
}
