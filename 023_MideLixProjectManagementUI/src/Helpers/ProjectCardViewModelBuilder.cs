/*
 * Creates project card view models and hands each one the same set of services captured at
 * construction. One icon factory is built here, backed by a file-system wrapper, rather than being
 * injected, and every card produced by this builder shares it. The detail view model builder is
 * passed through to each card as well.
 */
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ProjectCardViewModelBuilder : IProjectCardViewModelBuilder
{
    private readonly IManagerCommandsService _managerCommandsService;
    private readonly IProjectDetailViewModelBuilder _projectDetailViewModelProvider;
    private readonly IProjectIconFactory _projectIconSelector;
    private readonly IEventAggregator _eventAggregator;
    private readonly INotificationsService _notificationsService;

    /// <summary>
    ///     Initializes a new instance of <see cref="ProjectCardViewModelBuilder" />
    /// </summary>
    /// <param name="notificationsService">
    ///     The <see cref="INotificationsService" />
    /// </param>
    public ProjectCardViewModelBuilder(IManagerCommandsService managerCommandsService,
        IProjectDetailViewModelBuilder projectDetailViewModelProvider, IEventAggregator eventAggregator,
        INotificationsService notificationsService)
    {
        _managerCommandsService = managerCommandsService;
        _projectDetailViewModelProvider = projectDetailViewModelProvider;

        // Because this factory is constructed directly, cards from this builder always get it, and
        // it checks third-party icon paths through a real file wrapper.
        _projectIconSelector = new ProjectIconFactory(new FileWrapper());
        _eventAggregator = eventAggregator;
        _notificationsService = notificationsService;
    }

    /// <inheritdoc />
    public IProjectCardViewModel GetProjectCardViewModel(IProject project)
    {
        // Nothing is cached: each call returns a new card, so two calls for the same project give
        // two separate view models.
        return new ProjectCardViewModel(project, _managerCommandsService, _projectDetailViewModelProvider,
            _projectIconSelector, _eventAggregator, _notificationsService);
    }
}
