/*
 * View part that supplies the Manager's main WPF control, bound to the shared singleton view
 * model. The first GetControl builds the view, caches it and publishes ViewsLoadedEvent; later
 * calls reload projects and return the cached control, so that event is published once per
 * instance.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI
{
	[ExcludeFromCodeCoverage]
	internal class ProjectsManagerViewPart : AbstractViewPart
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IApplicationDispatcher _dispatcher;
		private readonly IProjectsManagerViewViewModel _projectsManagerViewViewModel;
		private readonly IUserSettingsService _userSettingsService;

		/// <summary>
		/// Null until the first GetControl call.
		/// </summary>
		private IInternalUIControl _control;

		public ProjectsManagerViewPart(
			IEventAggregator eventAggregator,
			IApplicationDispatcher dispatcher,
			IProjectsManagerViewViewModel projectsManagerViewViewModel,
			IUserSettingsService userSettingsService)
		{
			_eventAggregator = eventAggregator;
			_dispatcher = dispatcher;
			_projectsManagerViewViewModel = projectsManagerViewViewModel;
			_userSettingsService = userSettingsService;
		}

		public override IInternalUIControl GetControl()
		{
			if (_control != null)
			{
				// A repeat request reloads the project list, since the view model is not rebuilt.
				_projectsManagerViewViewModel.LoadProjects();

				return _control;
			}

			var view = new View.ProjectsManagerView(_eventAggregator, _dispatcher, _userSettingsService.UserSettings)
			{
				DataContext = _projectsManagerViewViewModel
			};

			_control = view;

			// Published only on first creation, after the control is cached.
			_eventAggregator.Publish(new ViewsLoadedEvent());

			return _control;
		}
	}
}
