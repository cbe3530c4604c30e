/*
 * Shows combined analysis statistics for the selected project as a table and a pie chart, and can
 * open a window that compares them per file or per language pair. Three event subscriptions drive
 * it: a project change sets Project, a file selection fills _selectedFiles, and an expander event
 * syncs the expanded flag. Setting Project rebuilds the language pair list, which picks the first
 * pair and calls LoadStatistics. Changing the unit, format or pair also reloads. LoadStatistics
 * merges the analysis statistics of TranslatableFiles into Statistics and refills both bound
 * collections. Dispose releases the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.Interfaces.UI;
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
    /// Analysis statistics expander of the selected project: the table and pie chart of the selected files, or of the
    /// project's target files of the chosen language pair, and the comparison window of the language pairs or files.
    /// </summary>
    public class AnalysisStatisticsViewModel : ViewModelBase, IAnalysisStatisticsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAnalysisStatisticModelsProvider _modelsProvider;
        private readonly IPieChartHelper _pieChartHelper;
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly ICombinedAnalysisStatisticsWindowModel _comparisonModel;
        private readonly IContainer _container;
        /// <summary>
        /// Holds the tokens from the constructor's three subscriptions; Dispose disposes each one
        /// so the aggregator stops calling into this instance.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// An empty list means there is no file selection, and TranslatableFiles then falls back to
        /// the language pair filter. The Project setter resets it to empty.
        /// </summary>
        private IList<ITranslatableFile> _selectedFiles = new List<ITranslatableFile>();

        public AnalysisStatisticsViewModel(IEventAggregator eventAggregator, IAnalysisStatisticModelsProvider modelsProvider, IPieChartHelper pieChartHelper,
            IManagerCommandsService managerCommandsService, ICombinedAnalysisStatisticsWindowModel comparisonModel, IContainer container)
        {
            _eventAggregator = eventAggregator;
            _modelsProvider = modelsProvider;
            _pieChartHelper = pieChartHelper;
            _managerCommandsService = managerCommandsService;
            _comparisonModel = comparisonModel;
            _container = container;
            // The view binds an index into these names, and SelectedDisplayUnit casts that index
            // straight to DisplayUnit, so the cast holds only while the enum's values run 0, 1, 2
            // in declaration order.
            ChartDiplayUnits = Enum.GetNames(typeof(DisplayUnit)).ToList();
            // SelectedDisplayFormat casts the chosen index straight to DisplayFormat, so these
            // three entries must keep that enum's order.
            TableDisplayFormats = new List<string> { StringResources.ConfirmationStatistics_Table_Count, StringResources.ConfirmationStatistics_Table_Percentage, StringResources.ConfirmationStatistics_Table_CountAndPercentage };
            ChartSeries = new ObservableCollection<DataItem>();
            AnalysisStatisticModels = new ObservableCollection<AnalysisStatisticModel>();
            LanguagePairItems = new ObservableCollection<LanguagePairItem>();
            IsComparisonClosed = true;
            // The command can run only while no comparison window is open and merged statistics
            // exist. LoadStatistics re-evaluates this after every reload.
            OpenComparisonCommand = new DelegateCommand(OpenComparison, () => IsComparisonClosed && Statistics != null);
            GotFocusCommand = new DelegateCommand(OnGotFocus);
            // Takes the first selected project, or null when none is selected. The Project setter
            // does not check Set's result, so even the same project arriving again clears the file
            // selection and reloads.
            _subscriptions.Add(_eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(e => Project = e.SelectedProjects?.FirstOrDefault()));
            _subscriptions.Add(_eventAggregator.GetEvent<SelectedFilesChangedEvent>().Subscribe(OnSelectedFilesChanged));
            _subscriptions.Add(_eventAggregator.GetEvent<AnalysisStatisticsExpanderSelectedEvent>().Subscribe(OnExpanderSelected));
        }

        public string ChartColors => _pieChartHelper.ChartColors;

        public IList<string> ChartDiplayUnits { get; }

        public ObservableCollection<DataItem> ChartSeries { get; }

        public ObservableCollection<AnalysisStatisticModel> AnalysisStatisticModels { get; }

        /// <summary>
        /// The list holds the "all" item plus one item per target language, so selection needs at
        /// least two targets. With one target the list has two items and the choice stays disabled,
        /// as it does while files are selected.
        /// </summary>
        public bool IsLanguageSelectionEnabled => _selectedFiles.Count == 0 && LanguagePairItems.Count > 2;

        /// <summary>
        /// Computed on each read with the current Project, which may be null. LoadLanguagePairs
        /// raises its change notification.
        /// </summary>
        public bool IsSupportedProject => _managerCommandsService.IsProjectSupported(Project);

        public bool IsAnalysisStatisticsExpanded
        {
            get => Get(() => IsAnalysisStatisticsExpanded);
            set => Set(() => IsAnalysisStatisticsExpanded, value);
        }

        public ObservableCollection<LanguagePairItem> LanguagePairItems { get; }

        public IProject Project
        {
            get => Get(() => Project);
            set
            {
                Set(() => Project, value);
                // Drops the previous project's file selection before the reload, so
                // TranslatableFiles uses the language filter until a file event for this project
                // arrives.
                _selectedFiles = new List<ITranslatableFile>();
                LoadLanguagePairs();
            }
        }

        public DisplayFormat SelectedDisplayFormat => (DisplayFormat)SelectedIndexDisplayFormat;

        public DisplayUnit SelectedDisplayUnit => (DisplayUnit)SelectedIndexChartDisplayUnit;

        public int SelectedIndexChartDisplayUnit
        {
            get => Get(() => SelectedIndexChartDisplayUnit);
            set
            {
                // Reloads only when Set reports a change, so rebinding the same index does no
                // work.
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

        public LanguagePairItem SelectedLanguagePairItem
        {
            get => Get(() => SelectedLanguagePairItem);
            set
            {
                if (Set(() => SelectedLanguagePairItem, value))
                {
                    LoadStatistics();
                }
            }
        }

        public IList<string> TableDisplayFormats { get; }

        public IAnalysisStatistics Statistics
        {
            get => Get(() => Statistics);
            private set => Set(() => Statistics, value);
        }

        /// <summary>
        /// The selected files, else the project's target files of the chosen language pair (all of them for "all").
        /// </summary>
        public IList<ITranslatableFile> TranslatableFiles
        {
            get
            {
                // With no project, this returns the empty list that the Project setter left.
                if (_selectedFiles.Count > 0 || Project == null)
                {
                    return _selectedFiles;
                }
                // The "all" item has a null LanguageDirection, so language is null here and every
                // translatable file of the project is used.
                var language = SelectedLanguagePairItem?.LanguageDirection?.TargetLanguage;
                return language == null ? Project.GetTranslatableFiles() : Project.GetTranslatableFiles(language);
            }
        }

        /// <summary>
        /// A chart whose slices are all zero stays hidden.
        /// </summary>
        public bool IsChartVisible => ChartSeries.Any(d => d.Value > 0);

        public ICommand OpenComparisonCommand { get; }

        public DelegateCommand GotFocusCommand { get; }

        public bool IsComparisonClosed
        {
            get => Get(() => IsComparisonClosed);
            set => Set(() => IsComparisonClosed, value);
        }

        private void LoadLanguagePairs()
        {
            // Rebuilds the list from scratch. A project with two target languages gives three
            // items: the "all" item with a null direction, then one "source > target" item per
            // target.
            LanguagePairItems.Clear();
            if (Project != null)
            {
                LanguagePairItems.Add(new LanguagePairItem(StringResources.AnalysisStatistics_AllLanguagePairs, null));
                foreach (var target in Project.TargetLanguages)
                {
                    var direction = new Garletor.ProjectApi.Implementation.LanguageDirection(Project.SourceLanguage, target);
                    LanguagePairItems.Add(new LanguagePairItem(Project.SourceLanguage.DisplayName + " > " + target.DisplayName, direction));
                }
            }
            // Both properties are computed rather than stored, so the view learns of their new
            // values only through these explicit notifications.
            RaisePropertyChanged(nameof(IsLanguageSelectionEnabled));
            RaisePropertyChanged(nameof(IsSupportedProject));
            // Goes through Set instead of the property setter, which would call LoadStatistics
            // itself. The explicit call below then does the single reload. With no project the
            // list is empty and the selection becomes null.
            Set(() => SelectedLanguagePairItem, LanguagePairItems.FirstOrDefault());
            LoadStatistics();
        }

        private void LoadStatistics()
        {
            var files = TranslatableFiles;
            // Files with no analysis statistics are left out without any notice.
            var statistics = files.Select(f => f.AnalysisStatistics).Where(s => s != null).ToList();
            // Null when there is no project or no file has statistics. That clears the table and
            // chart and disables the comparison command.
            Statistics = Project == null || statistics.Count == 0 ? null : _modelsProvider.CreateCompoundAnalysisStatistics(statistics);
            AnalysisStatisticModels.Clear();
            ChartSeries.Clear();
            if (Statistics != null)
            {
                // Table rows use the chosen unit and the chosen count/percentage format.
                _modelsProvider.GetAnalysisStatisticModels(Statistics, Statistics, SelectedDisplayUnit, SelectedDisplayFormat).ForEach(AnalysisStatisticModels.Add);
                // The chart is always built from Count-format models, whatever table format is
                // chosen, so slice sizes come from counts.
                _pieChartHelper.GetAnalysisSeries(new ObservableCollection<AnalysisStatisticModel>(
                    _modelsProvider.GetAnalysisStatisticModels(Statistics, Statistics, SelectedDisplayUnit, DisplayFormat.Count))).ForEach(ChartSeries.Add);
            }
            RaisePropertyChanged(nameof(ChartColors));
            RaisePropertyChanged(nameof(IsChartVisible));
            // The raises below and the CanExecuteChanged call cover the values derived from
            // Statistics and from the file list.
            RaisePropertyChanged(nameof(TranslatableFiles));
            ((DelegateCommand)OpenComparisonCommand).RaiseCanExecuteChanged();
        }

        private void OnSelectedFilesChanged(SelectedFilesChangedEvent e)
        {
            // Ignores events for other projects, and all file events while no project is selected.
            if (Project == null || !e.ProjectGuid.Equals(Project.Guid))
            {
                return;
            }
            // Treats null as an empty selection and keeps only translatable non-source files.
            // Selecting only source files therefore gives an empty list, and the view falls back
            // to the language filter.
            _selectedFiles = (e.SelectedFiles ?? new List<IProjectFile>()).OfType<ITranslatableFile>().Where(f => !f.IsSource).ToList();
            RaisePropertyChanged(nameof(IsLanguageSelectionEnabled));
            LoadStatistics();
        }

        private void OnExpanderSelected(AnalysisStatisticsExpanderSelectedEvent e)
        {
            if (Project != null && e.ProjectId.Equals(Project.Guid))
            {
                // Mirrors the published visibility, but only for the current project.
                IsAnalysisStatisticsExpanded = e.IsVisible;
            }
        }

        private void OnGotFocus()
        {
            if (Project != null)
            {
                // Publishes this project's current expanded state whenever the expander gains
                // focus.
                _eventAggregator.Publish(new AnalysisStatisticsExpanderButtonSelectedEvent(Project.Guid, IsAnalysisStatisticsExpanded));
            }
        }

        /// <summary>
        /// Compares the selected files side by side, or else the project's language pairs.
        /// </summary>
        private void OpenComparison()
        {
            // Keys pair a display label with a null bitmap. When two entries share a label, the
            // later one replaces the earlier, e.g. two selected files with the same name and
            // language leave one row.
            var data = new Dictionary<Tuple<string, Bitmap>, IAnalysisStatistics>();
            if (_selectedFiles.Count > 0)
            {
                // Selected files without analysis statistics get no entry.
                foreach (var file in _selectedFiles.Where(f => f.AnalysisStatistics != null))
                {
                    data[Tuple.Create(file.Filename + " (" + file.Language + ")", (Bitmap)null)] = file.AnalysisStatistics;
                }
            }
            else
            {
                // Skips the "all" item, whose direction is null, so there is one entry per target
                // language.
                foreach (var item in LanguagePairItems.Where(i => i.LanguageDirection != null))
                {
                    // A pair whose files have no statistics still gets an entry, built from an
                    // empty list.
                    var statistics = Project.GetTranslatableFiles(item.LanguageDirection.TargetLanguage).Select(f => f.AnalysisStatistics).Where(s => s != null).ToList();
                    data[Tuple.Create(item.Name, (Bitmap)null)] = _modelsProvider.CreateCompoundAnalysisStatistics(statistics);
                }
            }
            // Also passes the selected file count, which is zero when the entries are language
            // pairs.
            _comparisonModel.InitializeData(data, SelectedDisplayUnit, SelectedDisplayFormat, _selectedFiles.Count);
            var window = _container.GetInstance<IWindow<ICombinedAnalysisStatisticsWindowModel>>();
            window.SetData(_comparisonModel);
            // ShowDialog blocks until the window closes, so the flag is false only while the
            // comparison window is open.
            IsComparisonClosed = false;
            window.ShowDialog();
            IsComparisonClosed = true;
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
        }
    }
}
