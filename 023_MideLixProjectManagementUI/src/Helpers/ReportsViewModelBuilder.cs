/*
 * Assembles a reports view model for a project from three parts built on each call: an explorer
 * bar bound to the project, a buttons view model and a content view model. The buttons and content
 * parts share the single injected report cache service, and the content part gets a new file
 * wrapper of its own. The language items provider is built from the global user settings service
 * rather than being injected.
 */
using Garletor.Desktop.Platform.Implementation.SystemIO;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Interfaces.Reports;
using MideLix.ProjectManagement.UI.ViewModel.Reports;
using LanguageItemsProvider = Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service.LanguageItemsProvider;
using GlobalServices = Garletor.Desktop.Platform.Services.GlobalServices;
using Garletor.Desktop.Platform.DispatcherWrapper;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ReportsViewModelBuilder : IReportsViewModelBuilder
{
    private readonly IExceptionHandlingService _exceptionHandlingService;
    private readonly IMessageService _messageService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IReportCacheService _reportCacheService;
    private readonly IApplicationDispatcher _dispatcher;

    /// <summary>
    ///     Initializes a new instance of <see cref="ReportsViewModelBuilder" />
    /// </summary>
    /// <param name="eventAggregator">
    ///     The <see cref="IEventAggregator" />
    /// </param>
    public ReportsViewModelBuilder(IExceptionHandlingService exceptionHandlingService,
        IMessageService messageService, IEventAggregator eventAggregator,
        IReportCacheService reportCacheService, IApplicationDispatcher dispatcher)
    {
        _exceptionHandlingService = exceptionHandlingService;
        _messageService = messageService;
        _eventAggregator = eventAggregator;
        _reportCacheService = reportCacheService;
        _dispatcher = dispatcher;
    }

    /// <inheritdoc />
    public IReportsViewModel GetReportsViewModel(IProject project)
    {
        // A new provider is created on every call and reads from the global settings service at
        // that moment.
        var languageItemsProvider = new LanguageItemsProvider(GlobalServices.UserSettingsService);
        var reportsExplorerViewModel =
            new ReportsExplorerBarViewModel(project, languageItemsProvider, _dispatcher, false);
        var reportButtonsViewModel = new ReportButtonsViewModel(_exceptionHandlingService, _reportCacheService);
        var reportContentViewModel = new ReportContentViewModel(_eventAggregator, _reportCacheService,
            new FileWrapper());
        // The message service goes only to the composed view model and not to any of its parts.
        return new ReportsViewModel(reportButtonsViewModel, reportsExplorerViewModel,
            reportContentViewModel, _messageService);
    }
}
