/*
 * Builds a project detail view model for each project and forwards a fixed set of services
 * captured at construction. The expanders view model is a single injected instance, so every
 * detail view model made by this builder receives the same one; only the project differs between
 * calls. The data grid strategy, reports builder, dispatcher, collection helper and logger factory
 * are passed on for the detail view model to use.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ProjectDetailViewModelBuilder : IProjectDetailViewModelBuilder
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IManagerCommandsService _managerCommandsService;
    private readonly IProjectDataGridItemFactoryStrategy _strategy;
    private readonly IApplicationDispatcher _dispatcher;
    private readonly IReportsViewModelBuilder _reportsViewModelBuilder;
    private readonly ICollectionHelper _collectionHelper;
    private readonly IExpandersViewModel _expandersViewModel;
    private readonly ILoggerFactory _loggerFactory;

    /// <summary>
    ///     Initializes a new instance of <see cref="ProjectDetailViewModelBuilder" />
    /// </summary>
    /// <param name="expandersViewModel">
    ///     The <see cref="IExpandersViewModel" />
    /// </param>
    /// <param name="loggerFactory">
    ///     The <see cref="ILoggerFactory" />
    /// </param>
    public ProjectDetailViewModelBuilder(IEventAggregator eventAggregator,
        IManagerCommandsService managerCommandsService,
        IProjectDataGridItemFactoryStrategy strategy, IApplicationDispatcher dispatcher,
        IReportsViewModelBuilder reportsViewModelBuilder, ICollectionHelper collectionHelper,
        IExpandersViewModel expandersViewModel, ILoggerFactory loggerFactory)
    {
        _eventAggregator = eventAggregator;
        _managerCommandsService = managerCommandsService;
        _strategy = strategy;
        _dispatcher = dispatcher;
        _reportsViewModelBuilder = reportsViewModelBuilder;
        _collectionHelper = collectionHelper;
        _expandersViewModel = expandersViewModel;
        _loggerFactory = loggerFactory;
    }

    /// <inheritdoc />
    public IProjectDetailViewModel GetProjectDetailViewModel(IProject project)
    {
        // Each call returns a new view model. The argument order here differs from this builder's
        // own constructor: the project, the expanders and the reports builder come first.
        return new ProjectDetailViewModel(project, _expandersViewModel, _reportsViewModelBuilder, _eventAggregator,
            _managerCommandsService, _strategy, _dispatcher, _collectionHelper, _loggerFactory);
    }
}
