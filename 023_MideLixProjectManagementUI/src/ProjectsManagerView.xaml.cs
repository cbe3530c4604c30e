/*
 * Docking view for the Manager that hosts its view part and explorer bar and switches server
 * synchronization on and off with activation. Activation subscribes the shared view model to
 * server sync, refreshes it and asks for the ribbon to collapse; when a project is open, it also
 * starts project-list synchronization and announces that project's files as updated. Deactivation
 * restores the ribbon to the recorded visibility, unsubscribes and stops synchronization. Saving
 * and resetting the layout publish Manager-specific events after the base work so listeners can
 * persist or reset their own state.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Helpers;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.ProjectManagement.Interfaces;
using MideLix.ProjectManagement.UI;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Settings;
using MideLix.ProjectManagement.UI.View.ExplorerBar;
using MideLix.ProjectManagement.UI.ViewModel.ExplorerBar;

namespace MideLix.ProjectManagement.UI
{
	[ExcludeFromCodeCoverage]
	internal class ProjectsManagerView : AbstractDockingView
	{
		/// <summary>
		/// Explorer bar control, null until the first GetExplorerBarControl call builds and caches
		/// it.
		/// </summary>
		private IInternalUIControl _projectFilter;

		private readonly IEventAggregator _eventAggregator;
		private readonly IManagerViewTelemetryService _managerViewTelemetryService;
		private readonly IProjectsManagerViewViewModel _projectsManagerViewViewModel;
		private readonly IUserSettingsService _userSettings;
		private readonly IStudioWindow _studioWindow;
		private readonly IServerProjectService _serverProjectService;
		private readonly IProjectManagementService _projectManagementService;
		
		/// <summary>
		/// Ribbon visibility published back on deactivation; it changes only in OnRestoreRibbon.
		/// </summary>
		private bool _previousRibbonState;

		public override string Id => "ManagerView";
		public override string Name => StringResources.Manager_Name;
		public override string Description => StringResources.Manager_Description;
		public override System.Drawing.Icon Icon => ImageResources.cabinet;
		public override string HelpTopic => "Manager_View";
		/// <summary>
		/// Places this view before the view whose Id is "ProjectsView".
		/// </summary>
		public override string InsertBefore => "ProjectsView";
		public override bool Available => true;
		public override bool Enabled => true;

		public ProjectsManagerView(
			IEventAggregator eventAggregator,
			IManagerViewTelemetryService managerViewTelemetryService,
			IProjectsManagerViewViewModel projectsManagerViewViewModel,
			IUserSettingsService userSettings,
			IStudioWindow studioWindow,
			ILoggerFactory loggerFactory,
			IProjectManagementService projectManagementService,
			IServerProjectService serverProjectService) : base(loggerFactory, studioWindow, eventAggregator)
		{
			CenterMode = Garletor.Desktop.Platform.DockingViewCenterMode.ManualLayoutsPriorityToCenter;

			_eventAggregator = eventAggregator;
			_managerViewTelemetryService = managerViewTelemetryService;
			_projectsManagerViewViewModel = projectsManagerViewViewModel;
			_userSettings = userSettings;
			_studioWindow = studioWindow;
			_projectManagementService = projectManagementService;
			_serverProjectService = serverProjectService;

			// Starting at true means the ribbon is shown again on deactivation unless a
			// RestoreRibbonEvent has said otherwise.
			_previousRibbonState = true;

			// Makes sure a WPF Application object exists before its shutdown mode is set.
			WpfApplicationHelper.EnsureApplication();

			if (System.Windows.Application.Current != null)
			{
				// With OnExplicitShutdown, WPF shuts down only when Shutdown is called, not when
				// its windows close.
				System.Windows.Application.Current.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
			}
		}

		public override IInternalUIControl GetExplorerBarControl()
		{
			// Later calls reuse the same control, so the view models below are created once per
			// view.
			if (_projectFilter != null)
			{
				return _projectFilter;
			}

			var managerFeedbackViewModel = new ManagerFeedbackViewModel(_managerViewTelemetryService);
			// Filters and expanders read separate settings groups, so their saved states don't
			// mix.
			var filtersViewModel = new ProjectsFiltersViewModel(_userSettings.UserSettings.GetSettingsGroup("ManagerViewProjectFiltersControl"),
					_eventAggregator,
					_userSettings,
					_projectManagementService.ProjectsProvider,
					_studioWindow);

			var explorerBarViewModel = new ManagerViewExplorerBarViewModel(managerFeedbackViewModel,
				filtersViewModel, 
				_eventAggregator,
				_userSettings.UserSettings.GetSettingsGroup("ManagerViewExpanderControls"),
				_userSettings);

			_projectFilter = new ManagerViewExplorerBarView
			{
				DataContext = explorerBarViewModel
			};

			return _projectFilter;
		}

		/// <summary>
		/// Records the visibility carried by the event so the next OnDeactivate publishes it back.
		/// </summary>
		protected void OnRestoreRibbon(Garletor.Platform.Interfaces.Events.RestoreRibbonEvent obj)
		{
			_previousRibbonState = obj.WasRibbonVisible;
		}

		public override void SaveState(ISettingsGroup settings)
		{
			// Base state is saved first; the event then lets Manager components save their own
			// state.
			base.SaveState(settings);

			_eventAggregator.Publish(new Events.SaveManagerViewStateEvent());
		}

		public override void ResetViewPartLayout()
		{
			// The default layout is read before the base reset and carried in the event, so
			// listeners receive it directly.
			var layoutDefaultValue = _userSettings.UserSettings
				.GetSettingsGroup<ManagerViewLayoutSettings>()
				.GetLayoutDefaultValue();

			base.ResetViewPartLayout();

			_eventAggregator.Publish(new Events.ResetToDefaultManagerViewEvent(layoutDefaultValue));
		}

		protected override void OnActivate()
		{
			base.OnActivate();

			// Subscribes to server synchronization before refreshing.
			_projectsManagerViewViewModel.SubscribeToServerSyncronization();
			_projectsManagerViewViewModel.RefreshService();
			
			_eventAggregator.Publish(new Garletor.Platform.Interfaces.Events.CollapseRibbonEvent());

			// Sync start and the files-updated event need an open project, whose Guid the event
			// carries.
			if (_projectManagementService.CurrentProject != null)
			{
				_serverProjectService.CommuteServerManager.StartProjectListSynchronization();
				_eventAggregator.Publish(new ProjectFilesUpdatedEvent(_projectManagementService.CurrentProject.Guid));
			}
		}

		protected override bool OnDeactivate()
		{
			// Reverses OnActivate: ribbon restored, sync unsubscribed and stopped, then the base
			// result is returned.
			_eventAggregator.Publish(new Garletor.Platform.Interfaces.Events.RestoreRibbonEvent { WasRibbonVisible = _previousRibbonState });
			_projectsManagerViewViewModel.UnSubscribeToServerSyncronization();
			_serverProjectService.CommuteServerManager.StopProjectListSynchronization();

			return base.OnDeactivate();
		}
	}
}
