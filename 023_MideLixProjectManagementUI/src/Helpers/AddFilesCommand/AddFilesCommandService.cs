/*
 * Builds the objects needed to add files to an existing project. Platform services are injected
 * once, and each call to GetProjectFileDataController assembles a fresh ProjectFileDataController
 * with its own language-folder structure, dialog service and AddFilesOrchestrator.
 * GetProjectFolderService takes an IFileDataController, such as the one the first method returns,
 * and wraps it with the shared event aggregator. Nothing is cached, so each call yields separate
 * objects with separate state.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.AddFilesControl;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.UI;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.AddFilesCommand;
using MideLix.ProjectManagement.UI.ViewModel;

namespace MideLix.ProjectManagement.UI.Helpers.AddFilesCommand;

/// <summary>
/// Excluded from coverage; its methods only construct and wire other objects.
/// </summary>
[ExcludeFromCodeCoverage]
public class AddFilesCommandService : IAddFilesCommandService
{
	private readonly IStudioWindow _studioWindow;
	private readonly IEventAggregator _eventAggregator;
	private readonly IFile _fileWrapper;
	private readonly IDirectory _directoryWrapper;
	private readonly IMessageService _messageService;
	private readonly ILoggerFactory _loggerFactory;
	private readonly IStudioTelemetryRegistrationService _studioTelemetryRegistrationService;
	private readonly IDispatcherService _dispatcherService;
	private readonly IJobService _jobService;
	private readonly ITelemetryService _telemetryService;
	private readonly IServerProjectService _serverProjectService;

	public AddFilesCommandService(IStudioWindow studioWindow,
		IEventAggregator eventAggregator,
		IFile fileWrapper,
		IDirectory directoryWrapper,
		IMessageService messageService,
		ILoggerFactory loggerFactory,
		IStudioTelemetryRegistrationService studioTelemetryRegistrationService,
		IDispatcherService dispatcherService,
		IJobService jobService,
		ITelemetryService telemetryService,
		IServerProjectService serverProjectService)
	{
		_studioWindow = studioWindow;
		_eventAggregator = eventAggregator;
		_fileWrapper = fileWrapper;
		_directoryWrapper = directoryWrapper;
		_messageService = messageService;
		_loggerFactory = loggerFactory;
		_studioTelemetryRegistrationService = studioTelemetryRegistrationService;
		_dispatcherService = dispatcherService;
		_jobService = jobService;
		_telemetryService = telemetryService;
		_serverProjectService = serverProjectService;
	}

	public IFileDataController GetProjectFileDataController(Garletor.ProjectApi.IProject project)
	{
		// A new structure is made on each call, so two controllers never share one.
		var languageFolders = new ProjectLanguageFoldersStructure();
		// Gets the studio window's DefaultOwnerWindow as it is at the moment of this call.
		var wizardService = new ShowDialogInWizardService(_studioWindow.DefaultOwnerWindow);
		// The orchestrator gets the dispatcher, message, job, telemetry and server-project
		// services and is then handed to the controller below.
		var orchestrator = new AddFilesOrchestrator(_dispatcherService, _messageService, wizardService, _jobService, _telemetryService, _serverProjectService);
		// The controller gets the project, file and directory wrappers, logging and telemetry
		// registration, along with the orchestrator and language folders built above.
		var projectFileDataController = new ProjectFileDataController(project, _eventAggregator, _messageService, _fileWrapper, orchestrator, _directoryWrapper, languageFolders, _loggerFactory, _studioTelemetryRegistrationService);

		return projectFileDataController;
	}

	public IProjectFolderService GetProjectFolderService(IFileDataController projectFileDataController)
	{
		// A new folder service on each call, tied to the given controller and the shared event
		// aggregator.
		return new ProjectFolderService(projectFileDataController, _eventAggregator);
	}
}
