/*
 * Holds the services a batch task commands provider needs and assembles one on request.
 * BuildProvider creates a wizard builder, wraps it in a BatchProcessingWizardFactory and passes
 * that with the stored services to a new BatchTasksCommandsProvider. Each call yields a separate
 * provider with its own selected files, project, counter and command list, so state from one menu
 * build does not carry into a provider built by another call.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
   [ExcludeFromCodeCoverage]
	public class BatchTaskCommandsProviderBuilder : IBatchTaskCommandsProviderBuilder
	{
		private readonly IStudioWindow _studioWindow;
		private readonly IMessageService _messageService;
		private readonly IEventAggregator _eventAggregator;
		private readonly IEditorService _editorService;
		private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
		private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
		private readonly IWizardBuilderFactory _wizardBuilderFactory;
		private readonly IProjectManagementService _projectManagementService;
		private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
		private readonly IApplicationDispatcher _dispatcher;
		/// <summary>
		/// Passed on so the provider can create a typed logger for each command it builds.
		/// </summary>
		private readonly ILoggerFactory _loggerFactory;

		/// <summary>
		/// Dependencies are only stored here; BuildProvider forwards them unchanged, except the
		/// wizard builder factory, which it uses itself.
		/// </summary>
		public BatchTaskCommandsProviderBuilder(
			IStudioWindow studioWindow,
			IMessageService messageService,
			IEventAggregator eventAggregator,
			IEditorService editorService,
			ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
			IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder,
			IWizardBuilderFactory wizardBuilderFactory,
			IProjectManagementService projectManagementService,
			IOpenFileExecuterFactory openFileExecuterFactory,
			IApplicationDispatcher dispatcher,
			ILoggerFactory loggerFactory)
		{
			_studioWindow = studioWindow;
			_messageService = messageService;
			_eventAggregator = eventAggregator;
			_editorService = editorService;
			_commandsGroupHeaderFactory = commandsGroupHeaderFactory;
			_batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
			_wizardBuilderFactory = wizardBuilderFactory;
			_projectManagementService = projectManagementService;
			_openFileExecuterFactory = openFileExecuterFactory;
			_dispatcher = dispatcher;
			_loggerFactory = loggerFactory;
		}

		public IBatchTasksCommandsProvider BuildProvider()
		{
			// CreateBuilder is called once per BuildProvider call, and the resulting wizard
			// factory is then shared by all commands of that provider.
			var batchProcessingWizardFactory = new BatchProcessingWizardFactory(_wizardBuilderFactory.CreateBuilder());
			var batchTasksCommandsProvider = new BatchTasksCommandsProvider(
				_eventAggregator,
				_editorService,
				_messageService,
				_batchProcessingWizardDataBuilder,
				batchProcessingWizardFactory,
				_studioWindow,
				_commandsGroupHeaderFactory,
				_projectManagementService,
				_openFileExecuterFactory,
				_dispatcher,
				_loggerFactory);

			return batchTasksCommandsProvider;
		}
	}
}
