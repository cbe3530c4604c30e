/*
 * Coordinates a row of project panels, each with a selection flag, a toggle command and a child
 * view model. Executing a command flips its own panel's flag and writes false to every other flag,
 * so at most one panel is open afterwards. Most flags publish an event carrying the current
 * project's Guid when their setter's Set call returns true. Incoming aggregator events change the
 * current project, close every panel, or close one panel for a matching project. The current
 * project decides which commands can execute, and after it changes every command is told to
 * re-query CanExecute.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;


namespace MideLix.ProjectManagement.UI.ViewModel
{

	/// <summary>
	/// Bindable properties keep their values through ViewModelBase's Get and Set. The commands, the
	/// aggregator subscriptions and the child view models are all wired up in the constructor.
	/// </summary>
	public class ExpandersViewModel : ViewModelBase, IExpandersViewModel, IDisposable
	{
		/// <summary>
		/// IsSupportedProject consults this service on every read, so its answer follows whatever
		/// project _project holds at that moment.
		/// </summary>
		private readonly IManagerCommandsService _managerCommandsService;
		/// <summary>
		/// Used to subscribe to incoming events in the constructor and to publish selection events
		/// from the property setters.
		/// </summary>
		private readonly IEventAggregator _eventAggregator;

		/// <summary>
		/// The current project. It stays null until the first selection-changed event and becomes
		/// null again after an empty selection. The availability properties read it, and so does
		/// every setter or handler that publishes or compares a project Guid.
		/// </summary>
		private IProject _project;

		#region Constructors

		/// <summary>
		/// Stores the two services and the eight child view models, subscribes eight handlers to
		/// the aggregator, then builds the eight commands with their CanExecute predicates.
		/// </summary>
		public ExpandersViewModel(IManagerCommandsService managerCommandsService,
		                          IGeneralDetailsExpanderViewModel generalDetailsExpanderViewModel,
		                          IConfirmationStatisticsViewModel confirmationStatisticsViewModel,
		                          IAnalysisStatisticsViewModel analysisStatisticsViewModel,
		                          IFolderStructureViewModel managerFolderStructureViewModel,
		                          IProjectGanttChartViewModel projectGanttChartViewModel,
		                          IGeneralTaskHistoryViewModel generalTaskHistoryViewModel,
		                          INotificationsViewModel notificationViewModel,
		                          ICustomAttributesViewModel customAttributesViewModel,
		                          IEventAggregator eventAggregator)
		{
			_managerCommandsService = managerCommandsService;
			_eventAggregator = eventAggregator;

			GeneralDetailsExpanderViewModel = generalDetailsExpanderViewModel;
			ConfirmationStatisticsViewModel = confirmationStatisticsViewModel;
			AnalysisStatisticsViewModel = analysisStatisticsViewModel;
			ManagerFolderStructureViewModel = managerFolderStructureViewModel;
			ProjectGanttChartViewModel = projectGanttChartViewModel;
			GeneralTaskHistoryViewModel = generalTaskHistoryViewModel;
			NotificationViewModel = notificationViewModel;
			CustomAttributesViewModel = customAttributesViewModel;

			// OnProjectChangedEvent is the only place that assigns _project. Until this event
			// arrives, the gated commands answer for a null project.
			_eventAggregator.GetEvent<Garletor.ProjectApi.Events.SelectedProjectChangedEvent>()
														 .Subscribe(OnProjectChangedEvent);

			// Each ButtonSelected event closes one panel through its handler, but only for the
			// current project. CloseAllExpandersEvent closes every panel regardless of project.
			_eventAggregator.GetEvent<AnalysisStatisticsExpanderButtonSelectedEvent>()
							.Subscribe(OnAnalysisStatisticsCollapsedEvent);

			_eventAggregator.GetEvent<TaskHistoryExpanderButtonSelectedEvent>()
							.Subscribe(OnTaskHistoryCollapsedEvent);

			_eventAggregator.GetEvent<ConfirmationStatisticsExpanderButtonSelectedEvent>()
							.Subscribe(OnConfirmationStatisticsCollapsedEvent);
			_eventAggregator.GetEvent<ManagerFolderStructureExpanderButtonSelectedEvent>()
							.Subscribe(OnManagerFolderStructureCollapsedEvent);
			_eventAggregator.GetEvent<NotificationsExpanderButtonSelectedEvent>()
							.Subscribe(OnNotificationsCollapsedEvent);
			_eventAggregator.GetEvent<CustomAttributesExpanderButtonSelectedEvent>()
							.Subscribe(OnCustomAttributesCollapsedEvent);
			_eventAggregator.GetEvent<CloseAllExpandersEvent>()
							.Subscribe(OnCloseAllExpandersEvent);

			// ShowProjectInfoCommand and ShowProjectGanttChartCommand can always execute. The
			// custom attributes command depends on the project type, and the other five depend on
			// the service's support check.
			ShowProjectInfoCommand = new DelegateCommand(
				ShowProjectInfoCommand_Execute,
				() => true);

			ShowConfirmationStatisticsCommand = new DelegateCommand(
				ShowConfirmationStatisticsCommand_Execute,
				() => IsSupportedProject);

			ShowAnalysisStatisticsCommand = new DelegateCommand(
				ShowAnalysisStatisticsCommand_Execute,
				() => IsSupportedProject);

			ShowManagerFolderStructureCommand = new DelegateCommand(
				ShowManagerFolderStructureCommand_Execute,
				() => IsSupportedProject);

			ShowProjectGanttChartCommand = new DelegateCommand(
				ShowProjectGanttChartCommand_Execute,
				() => true);

			ShowTaskHistoryCommand = new DelegateCommand(
				ShowTaskHistoryCommand_Execute,
				() => IsSupportedProject);

			ShowNotificationsCommand = new DelegateCommand(
				ShowNotificationsCommand_Execute,
				() => IsSupportedProject);

			ShowCustomAttributesCommand = new DelegateCommand(
				ShowCustomAttributesCommand_Execute,
				() => IsCustomAttributesAvailable);
		}

		#endregion

		/// <summary>
		/// Evaluated afresh on each read. The commands only re-query it when OnProjectChangedEvent
		/// raises CanExecuteChanged.
		/// </summary>
		public bool IsSupportedProject
		{
			get { return _managerCommandsService.IsProjectSupported(_project); }
		}

		public bool IsCustomAttributesAvailable
		{
			get
			{
				// A null project yields false without ProjectType being read. Example: a
				// Translation project makes this true, while any type outside the five listed
				// makes it false and keeps ShowCustomAttributesCommand disabled.
				return _project != null
					   && (_project.ProjectType == ProjectType.Out
						   || _project.ProjectType == ProjectType.Return
						   || _project.ProjectType == ProjectType.Template
						   || _project.ProjectType == ProjectType.Translation
						   || _project.ProjectType == ProjectType.BatchTask
						   );
			}
		}

		/// <summary>
		/// Each child view model property is set once in the constructor. The seven after this one
		/// are also disposed and set to null in Dispose.
		/// </summary>
		public IGeneralDetailsExpanderViewModel GeneralDetailsExpanderViewModel
		{
			get => Get(() => GeneralDetailsExpanderViewModel);
			set => Set(() => GeneralDetailsExpanderViewModel, value);
		}

		public IConfirmationStatisticsViewModel ConfirmationStatisticsViewModel
		{
			get => Get(() => ConfirmationStatisticsViewModel);
			set => Set(() => ConfirmationStatisticsViewModel, value);
		}

		public IAnalysisStatisticsViewModel AnalysisStatisticsViewModel
		{
			get => Get(() => AnalysisStatisticsViewModel);
			set => Set(() => AnalysisStatisticsViewModel, value);
		}

		public IFolderStructureViewModel ManagerFolderStructureViewModel
		{
			get => Get(() => ManagerFolderStructureViewModel);
			set => Set(() => ManagerFolderStructureViewModel, value);
		}

		public IProjectGanttChartViewModel ProjectGanttChartViewModel
		{
			get => Get(() => ProjectGanttChartViewModel);
			set => Set(() => ProjectGanttChartViewModel, value);
		}

		public IGeneralTaskHistoryViewModel GeneralTaskHistoryViewModel
		{
			get => Get(() => GeneralTaskHistoryViewModel);
			set => Set(() => GeneralTaskHistoryViewModel, value);
		}

		public INotificationsViewModel NotificationViewModel
		{
			get => Get(() => NotificationViewModel);
			set => Set(() => NotificationViewModel, value);
		}

		public ICustomAttributesViewModel CustomAttributesViewModel
		{
			get => Get(() => CustomAttributesViewModel);
			set => Set(() => CustomAttributesViewModel, value);
		}

		/// <summary>
		/// Each command is built once in the constructor and exposed read-only for binding. The
		/// matching _Execute method toggles one panel.
		/// </summary>
		public DelegateCommand ShowProjectInfoCommand { get; }
		public DelegateCommand ShowConfirmationStatisticsCommand { get; }
		public DelegateCommand ShowAnalysisStatisticsCommand { get; }
		public DelegateCommand ShowManagerFolderStructureCommand { get; }
		public DelegateCommand ShowProjectGanttChartCommand { get; }
		public DelegateCommand ShowTaskHistoryCommand { get; }
		public DelegateCommand ShowNotificationsCommand { get; }
		public DelegateCommand ShowCustomAttributesCommand { get; }

		/// <summary>
		/// True while any of the eight panels is open. The DependsUpon attributes list the eight
		/// flags it is computed from.
		/// </summary>
		[DependsUpon(nameof(IsGeneralDetailsExpanderSelected))]
		[DependsUpon(nameof(IsConfirmationStatisticsExpanderSelected))]
		[DependsUpon(nameof(IsAnalysisStatisticsExpanderSelected))]
		[DependsUpon(nameof(IsManagerFolderStructureExpanderSelected))]
		[DependsUpon(nameof(IsProjectGanttChartSelected))]
		[DependsUpon(nameof(IsTaskHistorySelected))]
		[DependsUpon(nameof(IsNotificationsSelected))]
		[DependsUpon(nameof(IsCustomAttributesSelected))]
		public bool ShowExpanderItem =>
			IsGeneralDetailsExpanderSelected ||
			IsConfirmationStatisticsExpanderSelected ||
			IsAnalysisStatisticsExpanderSelected ||
			IsManagerFolderStructureExpanderSelected ||
			IsProjectGanttChartSelected ||
			IsTaskHistorySelected ||
			IsNotificationsSelected ||
			IsCustomAttributesSelected;

		/// <summary>
		/// This flag and IsProjectGanttChartSelected have plain setters and publish nothing. The
		/// other six panel flags publish an event from their setters.
		/// </summary>
		public bool IsGeneralDetailsExpanderSelected
		{
			get => Get(() => IsGeneralDetailsExpanderSelected);
			set => Set(() => IsGeneralDetailsExpanderSelected, value);
		}

		public bool IsConfirmationStatisticsExpanderSelected
		{
			get => Get(() => IsConfirmationStatisticsExpanderSelected);
			set
			{
				// Publishes only when Set returns true. The event carries _project.Guid and the
				// new value, tying it to whichever project is current at the moment of the write.
				if (Set(() => IsConfirmationStatisticsExpanderSelected, value))
				{
					_eventAggregator.Publish(
						new ConfirmationStatisticsExpanderSelectedEvent(_project.Guid, IsConfirmationStatisticsExpanderSelected));
				}
			}
		}

		/// <summary>
		/// Each ButtonSelected flag is written only by its panel's collapse handler, which sets it
		/// false and then true.
		/// </summary>
		public bool IsConfirmationStatisticsExpanderButtonSelected
		{
			get => Get(() => IsConfirmationStatisticsExpanderButtonSelected);
			set => Set(() => IsConfirmationStatisticsExpanderButtonSelected, value);
		}

		public bool IsAnalysisStatisticsExpanderSelected
		{
			get => Get(() => IsAnalysisStatisticsExpanderSelected);
			set
			{
				if (Set(() => IsAnalysisStatisticsExpanderSelected, value))
				{
					_eventAggregator.Publish(
						new AnalysisStatisticsExpanderSelectedEvent(_project.Guid, IsAnalysisStatisticsExpanderSelected));
				}
			}
		}

		public bool IsAnalysisStatisticsExpanderButtonSelected
		{
			get => Get(() => IsAnalysisStatisticsExpanderButtonSelected);
			set => Set(() => IsAnalysisStatisticsExpanderButtonSelected, value);
		}

		public bool IsManagerFolderStructureExpanderSelected
		{
			get => Get(() => IsManagerFolderStructureExpanderSelected);
			set
			{
				if (Set(() => IsManagerFolderStructureExpanderSelected, value))
				{
					_eventAggregator.Publish(
						new ManagerFolderStructureExpanderSelectedEvent(_project.Guid, IsManagerFolderStructureExpanderSelected));
				}
			}
		}

		public bool IsManagerFolderStructureExpanderButtonSelected
		{
			get => Get(() => IsManagerFolderStructureExpanderButtonSelected);
			set => Set(() => IsManagerFolderStructureExpanderButtonSelected, value);
		}

		/// <summary>
		/// Toggled by ShowProjectGanttChartCommand, which can always execute, and cleared by every
		/// other command and by close-all.
		/// </summary>
		public bool IsProjectGanttChartSelected
		{
			get => Get(() => IsProjectGanttChartSelected);
			set => Set(() => IsProjectGanttChartSelected, value);
		}

		public bool IsTaskHistorySelected
		{
			get => Get(() => IsTaskHistorySelected);
			set
			{
				if (Set(() => IsTaskHistorySelected, value))
				{
					_eventAggregator.Publish(
						new TaskHistoryExpanderSelectedEvent(_project.Guid, IsTaskHistorySelected));
				}
			}
		}

		public bool IsTaskHistoryButtonSelected
		{
			get => Get(() => IsTaskHistoryButtonSelected);
			set => Set(() => IsTaskHistoryButtonSelected, value);
		}

		public bool IsNotificationsSelected
		{
			get => Get(() => IsNotificationsSelected);
			set
			{
				if (Set(() => IsNotificationsSelected, value))
				{
					_eventAggregator.Publish(
						new NotificationsExpanderSelectedEvent(_project.Guid, IsNotificationsSelected));
				}
			}
		}

		public bool IsNotificationsButtonSelected
		{
			get => Get(() => IsNotificationsButtonSelected);
			set => Set(() => IsNotificationsButtonSelected, value);
		}

		public bool IsCustomAttributesSelected
		{
			get => Get(() => IsCustomAttributesSelected);
			set
			{
				if (Set(() => IsCustomAttributesSelected, value))
				{
					_eventAggregator.Publish(
						new CustomAttributesExpanderSelectedEvent(_project.Guid, IsCustomAttributesSelected));
				}
			}
		}

		public bool IsCustomAttributesButtonSelected
		{
			get => Get(() => IsCustomAttributesButtonSelected);
			set => Set(() => IsCustomAttributesButtonSelected, value);
		}

		/// <summary>
		/// Toggles one panel and writes false to the seven others. Example: with General details
		/// open, running ShowAnalysisStatisticsCommand sets General false, flips Analysis from
		/// false to true and writes false to the rest. Running it again flips Analysis back to
		/// false, and ShowExpanderItem becomes false.
		/// </summary>
		private void ShowProjectInfoCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = !IsGeneralDetailsExpanderSelected;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = false;
		}

		/// <summary>
		/// Same pattern as ShowProjectInfoCommand_Execute, with only the negated line changing from
		/// method to method. All seven false writes are needed to keep at most one panel open.
		/// </summary>
		private void ShowManagerFolderStructureCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = !IsManagerFolderStructureExpanderSelected;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = false;
		}

		private void ShowAnalysisStatisticsCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = !IsAnalysisStatisticsExpanderSelected;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = false;
		}

		private void ShowConfirmationStatisticsCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = !IsConfirmationStatisticsExpanderSelected;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = false;
		}

		private void ShowProjectGanttChartCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = !IsProjectGanttChartSelected;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = false;
		}

		private void ShowTaskHistoryCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = !IsTaskHistorySelected;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = false;
		}

		private void ShowNotificationsCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = !IsNotificationsSelected;
			IsCustomAttributesSelected = false;
		}

		/// <summary>
		/// Writes happen in the listed order, so each publishing setter fires its own event in
		/// turn. Example: switching from Notifications to Custom attributes publishes the
		/// Notifications false event before the Custom attributes true event.
		/// </summary>
		private void ShowCustomAttributesCommand_Execute()
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = !IsCustomAttributesSelected;
		}

		private void OnProjectChangedEvent(Garletor.ProjectApi.Events.SelectedProjectChangedEvent eventArgs)
		{
			// Only the first selected project drives the panels. An empty selection closes every
			// panel and clears the project; otherwise an open panel stays open across the switch.
			var selectedProject = eventArgs.SelectedProjects.FirstOrDefault();
			if (selectedProject == null)
			{
				OnCloseAllExpandersEvent(null);
			}
			// The close-all call runs before this assignment, so its publishing setters still read
			// the previous project's Guid.
			_project = selectedProject;

			// IsSupportedProject and IsCustomAttributesAvailable both read _project, so every
			// command re-queries CanExecute after the switch. ShowProjectInfoCommand and
			// ShowProjectGanttChartCommand return true either way.
			ShowProjectInfoCommand.RaiseCanExecuteChanged();
			ShowConfirmationStatisticsCommand.RaiseCanExecuteChanged();
			ShowAnalysisStatisticsCommand.RaiseCanExecuteChanged();
			ShowManagerFolderStructureCommand.RaiseCanExecuteChanged();
			ShowProjectGanttChartCommand.RaiseCanExecuteChanged();
			ShowTaskHistoryCommand.RaiseCanExecuteChanged();
			ShowNotificationsCommand.RaiseCanExecuteChanged();
			ShowCustomAttributesCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Acts only when the event reports IsVisible and names the current project by Guid. Events
		/// for any other project leave every flag untouched.
		/// </summary>
		private void OnConfirmationStatisticsCollapsedEvent(ConfirmationStatisticsExpanderButtonSelectedEvent e)
		{
			if (e == null) { return; }
			if (e.IsVisible)
			{
				if (e.ProjectId.Equals(_project.Guid))
				{
					// Clears the panel through its publishing setter, so a selection event goes
					// out when Set returns true.
					IsConfirmationStatisticsExpanderSelected = false;
					IsConfirmationStatisticsExpanderButtonSelected = false;
					// The false write before true makes the button flag pass through false on each
					// matching event instead of simply remaining at true.
					IsConfirmationStatisticsExpanderButtonSelected = true;
				}
			}
		}

		/// <summary>
		/// Does for the analysis statistics panel what the confirmation statistics handler does:
		/// close the panel, then write its button flag false and then true.
		/// </summary>
		private void OnAnalysisStatisticsCollapsedEvent(AnalysisStatisticsExpanderButtonSelectedEvent e)
		{
			if (e.IsVisible)
			{
				if (e.ProjectId.Equals(_project.Guid))
				{
					IsAnalysisStatisticsExpanderSelected = false;
					IsAnalysisStatisticsExpanderButtonSelected = false;
					IsAnalysisStatisticsExpanderButtonSelected = true;
				}
			}
		}

		/// <summary>
		/// Applies the same IsVisible and Guid check and the same three writes, here to the task
		/// history flags.
		/// </summary>
		private void OnTaskHistoryCollapsedEvent(TaskHistoryExpanderButtonSelectedEvent e)
		{
			if (e.IsVisible)
			{
				if (e.ProjectId.Equals(_project.Guid))
				{
					IsTaskHistorySelected = false;
					IsTaskHistoryButtonSelected = false;
					IsTaskHistoryButtonSelected = true;
				}
			}
		}

		/// <summary>
		/// The folder structure, notifications and custom attributes handlers repeat the
		/// confirmation statistics steps for their own panel's flags.
		/// </summary>
		private void OnManagerFolderStructureCollapsedEvent(ManagerFolderStructureExpanderButtonSelectedEvent e)
		{
			if (e == null) { return; }
			if (e.IsVisible)
			{
				if (e.ProjectId.Equals(_project.Guid))
				{
					IsManagerFolderStructureExpanderSelected = false;
					IsManagerFolderStructureExpanderButtonSelected = false;
					IsManagerFolderStructureExpanderButtonSelected = true;
				}
			}
		}

		private void OnNotificationsCollapsedEvent(NotificationsExpanderButtonSelectedEvent e)
		{
			if (e == null) { return; }
			if (e.IsVisible)
			{
				if (e.ProjectId.Equals(_project.Guid))
				{
					IsNotificationsSelected = false;
					IsNotificationsButtonSelected = false;
					IsNotificationsButtonSelected = true;
				}
			}
		}

		private void OnCustomAttributesCollapsedEvent(CustomAttributesExpanderButtonSelectedEvent e)
		{
			if (e == null) { return; }
			if (e.IsVisible)
			{
				if (e.ProjectId.Equals(_project.Guid))
				{
					IsCustomAttributesSelected = false;
					IsCustomAttributesButtonSelected = false;
					IsCustomAttributesButtonSelected = true;
				}
			}
		}

		/// <summary>
		/// OnProjectChangedEvent also calls this directly with null, which works because the
		/// argument is never read. The six publishing setters among these writes publish whenever
		/// their Set call returns true.
		/// </summary>
		private void OnCloseAllExpandersEvent(CloseAllExpandersEvent e)
		{
			IsGeneralDetailsExpanderSelected = false;
			IsAnalysisStatisticsExpanderSelected = false;
			IsConfirmationStatisticsExpanderSelected = false;
			IsManagerFolderStructureExpanderSelected = false;
			IsProjectGanttChartSelected = false;
			IsTaskHistorySelected = false;
			IsNotificationsSelected = false;
			IsCustomAttributesSelected = false;
		}

		#region IDisposable Support

		/// <summary>
		/// Dispose(bool) does the releasing work, and SuppressFinalize follows it.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes each listed child view model through a null-conditional call, then sets its
		/// property to null. On a second call every listed property is already null, so nothing is
		/// disposed twice.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			ConfirmationStatisticsViewModel?.Dispose();
			ConfirmationStatisticsViewModel = null;
			AnalysisStatisticsViewModel?.Dispose();
			AnalysisStatisticsViewModel = null;
			ManagerFolderStructureViewModel?.Dispose();
			ManagerFolderStructureViewModel = null;
			ProjectGanttChartViewModel?.Dispose();
			ProjectGanttChartViewModel = null;
			GeneralTaskHistoryViewModel?.Dispose();
			GeneralTaskHistoryViewModel = null;
			NotificationViewModel?.Dispose();
			NotificationViewModel = null;
			CustomAttributesViewModel?.Dispose();
			CustomAttributesViewModel = null;
		}

		#endregion
	}
}
