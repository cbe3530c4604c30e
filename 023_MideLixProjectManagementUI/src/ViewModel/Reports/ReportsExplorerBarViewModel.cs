/*
 * Keeps the report lists behind a reports explorer bar, taken from the reports of the project's
 * automatic tasks. Each report can be found either by target language or by report type.
 * LoadReports fills AllReports and Reports, and LoadLanguages builds the language list from
 * Reports. The Set... commands then narrow Reports to the reports matching the first selected
 * language or type. SelectedReport comes from SelectedReports and raises SelectedReportChanged.
 * UpdateReports merges reports added to the project since the last load and rebuilds
 * AllReportsTypes. Switching the grouping mode clears every selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
	public class ReportsExplorerBarViewModel : ViewModelBase, IReportsExplorerBarViewModel, IDisposable
	{
		/// <summary>
		/// IsoCode of the placeholder language item that stands for all reports with no language
		/// direction.
		/// </summary>
		private const string MultipleLanguagesCode = "multipleLanguages";

		public ObservableCollection<ITaskTemplate> AllReportsTypes
		{
			get { return Get(() => AllReportsTypes); }
			set { Set(() => AllReportsTypes, value); }
		}

		public ObservableCollection<IReport> AllReports
		{
			get { return Get(() => AllReports); }
			set { Set(() => AllReports, value); }
		}

		public ObservableCollection<IReport> Reports
		{
			get { return Get(() => Reports); }
			set { Set(() => Reports, value); }
		}

		public ObservableCollection<LanguageItem> Languages
		{
			get { return Get(() => Languages); }
			set { Set(() => Languages, value); }
		}

		public List<LanguageItem> SelectedLanguages
		{
			get { return Get(() => SelectedLanguages); }
			set { Set(() => SelectedLanguages, value); }
		}

		public List<IReport> SelectedReports
		{
			get { return Get(() => SelectedReports); }
			set { Set(() => SelectedReports, value); }
		}

		public List<ITaskTemplate> SelectedTaskType
		{
			get { return Get(() => SelectedTaskType); }
			set { Set(() => SelectedTaskType, value); }
		}

		public bool IsReportsComoboBoxEnabled
		{
			get { return Get(() => IsReportsComoboBoxEnabled); }
			set { Set(() => IsReportsComoboBoxEnabled, value); }
		}

		public event EventHandler SelectedReportChanged;
		/// <summary>
		/// The setter raises SelectedReportChanged only when Set reports a real change, so
		/// assigning the same report again stays silent.
		/// </summary>
		public IReport SelectedReport
		{
			get { return Get(() => SelectedReport); }
			set
			{
				if (Set(() => SelectedReport, value))
					SelectedReportChanged?.Invoke(this, EventArgs.Empty);

			}
		}

		List<LanguageItem> _alllanguageItems;
		/// <summary>
		/// Filled on first read from the provider and then cached for the object's lifetime.
		/// </summary>
		public List<LanguageItem> AllLanguageItems
		{
			get
			{
				if (_alllanguageItems == null)
				{
					_alllanguageItems = _languageItemsProvider.GetAllLanguagesSorted();
					
				}
				return _alllanguageItems;
			}
		}

		public bool IsGroupByLanguages
		{
			get { return Get(() => IsGroupByLanguages); }
			set
			{
				// A change of grouping mode drops every selection, so no filter from the other
				// mode is left behind.
				if(Set(() => IsGroupByLanguages, value))
					ClearProperties();
			}
		}

		public bool IsGroupByReportTypes
		{
			get { return Get(() => IsGroupByReportTypes); }
			set
			{
				if(Set(() => IsGroupByReportTypes, value))
					ClearProperties();
			}
		}

		public ICommand SelectedLanguageChangedByLangaugeCommand { get; }

		public ICommand SelectedReportChangedCommand { get; }

		public ICommand SelectedReportChangedByReportTypeCommand { get; }

		public ICommand UpdateReportsCommand { get; }

		public ICommand SwitchButtonCommand { get; }

		private readonly IProject _project;
		private readonly ILanguageItemsProvider _languageItemsProvider;
		private readonly IApplicationDispatcher _applicationDispatcher;

		/// <summary>
		/// LoadReports must run before the languages are loaded, because LoadLanguages reads
		/// Reports. Setting IsGroupByLanguages at the end starts in language mode and, when that
		/// changes the flag, resets the selections.
		/// </summary>
		public ReportsExplorerBarViewModel(IProject project, ILanguageItemsProvider languageItemsProvider, IApplicationDispatcher applicationDispatcher, bool loadLanguagesSynchronously = false)
		{
			_project = project;
			_languageItemsProvider = languageItemsProvider;
			_applicationDispatcher = applicationDispatcher;
			SelectedLanguageChangedByLangaugeCommand = new RelayCommand(SetReportsForSelectedLanguageByLanguage, () => true);
			SelectedReportChangedCommand = new RelayCommand(LoadReport, () => true);
			SelectedReportChangedByReportTypeCommand = new RelayCommand(SetReportsForSelectedLanguageByReportType, () => true);
			UpdateReportsCommand = new RelayCommand(UpdateReports, () => true);
			SwitchButtonCommand = new RelayCommand(SwitchReportDisplayMode, () => true);
			LoadReports();
			if (loadLanguagesSynchronously)
				LoadLanguages(true);
			else
				LoadLanguagesInBackground();
			IsGroupByLanguages = true;
		}

		public void LoadReports()
		{
			if (_project == null)
				return;

			// Fresh collections are created on each load instead of cleared, so bindings receive
			// new instances through Set.
			AllReports = new ObservableCollection<IReport>();
			Reports = new ObservableCollection<IReport>();
			SelectedReports = new List<IReport>();
			SelectedTaskType = new List<ITaskTemplate>();
			PopulateReports();
		}

		public void LoadLanguages(bool loadLanguagesSynchronously)
		{
			// The language list is built by matching each report's target culture name to
			// AllLanguageItems, ignoring case. All reports without a direction share one
			// placeholder item, added only once.
			SelectedLanguages = new List<LanguageItem>();

			var languages = new List<LanguageItem>();
			foreach (var report in Reports)
			{
				if (report.LanguageDirection != null)
				{
					languages.Add(AllLanguageItems.Find(t => t.IsoCode.Equals(report.LanguageDirection.TargetLanguage.CultureInfo.Name, StringComparison.OrdinalIgnoreCase)));
				}
				else if(report.LanguageDirection == null)
				{
					if(!languages.Any(x => x.IsoCode == MultipleLanguagesCode)){
						var multipleLanguageFlag = new SelectableFlag(StringResources.ReportsMultipleLanguages, IconUtil.IconToBitmap(ImageResources.LanguageDirections_Category, 24, 24), null, MultipleLanguagesCode, new FlagCategory());
						languages.Add(new LanguageItem(multipleLanguageFlag));
					}
				}
			}
			// Distinct removes the repeated items left when several reports share a target
			// language.
			languages = languages.Distinct().ToList();
			// On the asynchronous path this runs on a BackgroundWorker thread, so only the final
			// assignment is posted to the application dispatcher.
			if (loadLanguagesSynchronously)
				Languages = new ObservableCollection<LanguageItem>(languages);
			else
			{
				_applicationDispatcher.BeginInvoke((Action)(() =>
				{
					Languages = new ObservableCollection<LanguageItem>(languages);
				}));
			}
		}

		public void LoadComboBoxesAfterDelete()
		{
			// Both branches remember the current choice, reload, and restore the choice only if it
			// still exists after the reload.
			if (IsGroupByLanguages)
			{
				//if project is reloaded the SelectedLanguages was lost during project reload after update
				//but the Created language is still selected, we have it to keep it in the combo list
				var selectedLanguageBefore = SelectedLanguages.FirstOrDefault();
				
				LoadReports();
				LoadLanguages(false);
				//if we have Project and reports for current language then we must select this language
				//for ComboBox - because it is binding by SelectedLanguages
				if (Languages.Select(l => l.IsoCode).Contains(selectedLanguageBefore?.IsoCode))
				{
					SelectedLanguages = new List<LanguageItem> { selectedLanguageBefore };
				}
				
				SetReportsForSelectedLanguageByLanguage();
			}
			else
			{
				var currentTypeBeforeUpdate = SelectedTaskType.FirstOrDefault();
				
				LoadReports();

				//if we have Project and reports for current reports type then we must select this report type
				//for ComboBox - because it is binding by SelectedTaskType
				
				var newReportTypes = AllReportsTypes;
				// AllReportsTypes is not rebuilt by LoadReports, so this test runs against the
				// types from the last UpdateReports.
				if (newReportTypes.Select(x => x.Id).Contains(currentTypeBeforeUpdate?.Id))
				{
					SelectedTaskType = new List<ITaskTemplate> {currentTypeBeforeUpdate};
					return;
				}
				
				// Reached only when the previous type is gone, so the combo box is told to re-read
				// its source.
				RaisePropertyChanged(nameof(AllReportsTypes));
			}
		}

		private void LoadLanguagesInBackground()
		{
			// Language loading is moved off the constructor's thread. LoadLanguages(false) then
			// sends the Languages assignment back through the dispatcher.
			var loadLanguagesWorker = new BackgroundWorker();
			loadLanguagesWorker.DoWork += (sender, e) =>
			{
				LoadLanguages(false);
			};
			loadLanguagesWorker.RunWorkerAsync();
		}

		private void PopulateReports()
		{
			if (_project.AutomaticTasks != null)
			{
				foreach (var taskBase in _project.AutomaticTasks)
				{
					foreach (var report in taskBase.Reports)
					{
						// Inserting at index 0 reverses the order. Tasks A with reports r1, r2 and
						// B with r3 give Reports = [r3, r2, r1]. AllReports then copies that
						// order.
						Reports.Insert(0, report);
					}
				}
			}

			foreach (var report in Reports)
			{
				AllReports.Add(report);
			}
		}

		private void UpdateReports()
		{
			// A report counts as new when its Guid is not in the currently shown Reports. The
			// AllReports check below then skips reports that are only filtered out, not new.
			var reports = _project.AutomaticTasks?.SelectMany(t => t.Reports);
			var reportsGuids = Reports.Select(x => x.Guid);

			var newReports = reports?.Where(x => !reportsGuids.Contains(x.Guid));

			if (newReports != null && newReports.Any())
			{
				foreach (var report in newReports)
				{
					if(!AllReports.Any(x => x.Guid == report.Guid))
					{
						// New reports go to the front, which keeps the newest-first order made by
						// PopulateReports.
						AllReports.Insert(0, report);

						if (report.LanguageDirection == null)
						{
							if (!Languages.Any(x => x.IsoCode == MultipleLanguagesCode))
							{
								var multipleLanguageFlag = new SelectableFlag(StringResources.ReportsMultipleLanguages, IconUtil.IconToBitmap(ImageResources.LanguageDirections_Category, 24, 24), null, MultipleLanguagesCode, new FlagCategory());
								Languages.Add(new LanguageItem(multipleLanguageFlag));
							}
						}
						AddNewReportLanguageIfNotAlreadyIn(report);

						//if project is reloaded, then the reports will be empty
						//so we must reload the all reports, because ReportsComboBox is
						//binding to them
						if (!Reports.Any())
						{
							LoadReports();
							LoadLanguages(true);
						}
						
						//reload reports corresponding to the current language
						if(Reports?.FirstOrDefault()?.LanguageDirection?.TargetLanguage.IsoAbbreviation == report.LanguageDirection?.TargetLanguage.IsoAbbreviation)
							Reports.Insert(0, report);
					}
				}
			}

			// Gives one template per template name, taken from the report whose task started most
			// recently. Reports X Analyze (started second), Y Analyze (started third) and Z Count
			// (started first) sort to Y, X, Z and yield the Analyze template from Y and the Count
			// template from Z.
			AllReportsTypes = new ObservableCollection<ITaskTemplate>(AllReports.OrderByDescending(t => t.Task.StartedAt).GroupBy(x => x.TaskTemplate.Name)
				.Select(y => y.First().TaskTemplate));
		}

		private void AddNewReportLanguageIfNotAlreadyIn(IReport newReport)
		{
			if (newReport.LanguageDirection == null)
				return;

			var newReportIsoCode = newReport.LanguageDirection.TargetLanguage.CultureInfo.Name;
			var newLanguageItem = AllLanguageItems.Find(t => t.IsoCode.Equals(newReportIsoCode, StringComparison.OrdinalIgnoreCase));
			// Stops the same language from appearing twice when several new reports share a
			// target.
			if (!Languages.Contains(newLanguageItem))
			{
				Languages.Add(newLanguageItem);
			}
		}

		private void SetReportsForSelectedLanguageByLanguage()
		{
			// Any earlier report selection is cleared before filtering, so a report from another
			// language cannot stay selected.
			SelectedReports = new List<IReport>();
			SelectedReport = null;
			if (SelectedLanguages != null && SelectedLanguages.Any())
			{
				IsReportsComoboBoxEnabled = true;

				// Only the first selected language counts. The placeholder code selects the
				// reports without a direction. Any other code matches the target culture name,
				// ignoring case.
				var selectedReports = SelectedLanguages.First().IsoCode == MultipleLanguagesCode
					? AllReports.Where(x => x.LanguageDirection == null).ToList()
					: AllReports.Where(x => x.LanguageDirection != null && x.LanguageDirection.TargetLanguage.CultureInfo.Name.Equals(SelectedLanguages.First().IsoCode, StringComparison.OrdinalIgnoreCase)).ToList();

				Reports = new ObservableCollection<IReport>(selectedReports);
			}
			else
			{
				Reports = new ObservableCollection<IReport>();
			}
		}

		private void SetReportsForSelectedLanguageByReportType()
		{
			SelectedReports = new List<IReport>();
			SelectedReport = null;
			if (SelectedTaskType != null && SelectedTaskType.Any())
			{
				IsReportsComoboBoxEnabled = true;
				// Reports are matched by template name, ignoring case, not by template Id.
				Reports = new ObservableCollection<IReport>(AllReports.Where(x => x.TaskTemplate.Name.Equals(SelectedTaskType.First().Name, StringComparison.OrdinalIgnoreCase)));
			}
			else
			{
				Reports = new ObservableCollection<IReport>();
			}
		}

		private void LoadReport()
		{
			// An empty selection resets SelectedReport. Otherwise the first selected report wins.
			if (!SelectedReports.Any())
			{
				SelectedReport = null;
				return;
			}
			SelectedReport = SelectedReports.First();
		}

		private void ClearProperties()
		{
			SelectedReport = null;
			SelectedReports = new List<IReport>();
			SelectedTaskType = new List<ITaskTemplate>();
			SelectedLanguages = new List<LanguageItem>();
			// The reports combo box stays disabled until a language or type is chosen again.
			IsReportsComoboBoxEnabled = false;
		}

		private void SwitchReportDisplayMode()
		{
			// Flipping both flags keeps them opposite. Each flip calls ClearProperties whenever
			// the value really changes.
			IsGroupByLanguages = !IsGroupByLanguages;
			IsGroupByReportTypes = !IsGroupByReportTypes;
		}

		public void Dispose()
		{
			// Nothing is released here; the call only skips finalization.
			GC.SuppressFinalize(this);
		}
	}
}
