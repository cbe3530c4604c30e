/*
 * Builds the batch task menu commands for a project's translatable files. GetBatchTaskCommands
 * resets its state, gathers the project's files for the source and every target language (saving
 * an open document as a bilingual file when the project does not exist yet), then adds commands
 * for complex templates, simple templates sorted by name, and finally the custom task. Each
 * command gets its own wizard data provider and dependencies provider built around its template,
 * plus an index from _taskCounter. Selected files, project, counter and command list are fields,
 * so each call overwrites what the previous one set.
 */
using System.Collections.Generic;    
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;
using MideLix.ProjectManagement.UI.Commands;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
	public class BatchTasksCommandsProvider : IBatchTasksCommandsProvider
	{
		private readonly IEditorService _editorService;
		private readonly IMessageService _messagesService;
		private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
		private readonly IBatchProcessingWizardFactory _batchProcessingWizardFactory;
		private readonly IStudioWindow _studioWindow;
		private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
		private readonly IProjectManagementService _projectManagementService;
		/// <summary>
		/// The same list instance is cleared and returned by every call, so a list obtained earlier
		/// changes when the commands are rebuilt.
		/// </summary>
		private readonly List<IManagerFileCommand> _menuControlCommandModels;
		private readonly BatchTaskCommandHelper _batchTaskCommandHelper;
		private readonly IEventAggregator _eventAggregator;
		private List<ITranslatableFile> _selectedFiles;
		private IProject _project;
		/// <summary>
		/// Running index given to each created command and then incremented; disabled entries for
		/// banned simple tasks also use up an index, the trailing disabled placeholder does not.
		/// </summary>
		private int _taskCounter;
		private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
		private readonly IApplicationDispatcher _dispatcher;
		private readonly ILoggerFactory _loggerFactory;

		public BatchTasksCommandsProvider(
			IEventAggregator eventAggregator,
			IEditorService editorService,
			IMessageService messagesService,
			IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder,
			IBatchProcessingWizardFactory batchProcessingWizardFactory,
			IStudioWindow studioWindow,
			ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
			IProjectManagementService projectManagementService,
			IOpenFileExecuterFactory openFileExecuterFactory,
			IApplicationDispatcher dispatcher,
			ILoggerFactory loggerFactory)
		{
			_eventAggregator = eventAggregator;
			_editorService = editorService;
			_messagesService = messagesService;
			_batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
			_batchProcessingWizardFactory = batchProcessingWizardFactory;
			_studioWindow = studioWindow;
			_commandsGroupHeaderFactory = commandsGroupHeaderFactory;
			_projectManagementService = projectManagementService;
			_openFileExecuterFactory = openFileExecuterFactory;
			_dispatcher = dispatcher;
			_loggerFactory = loggerFactory;

			_menuControlCommandModels = new List<IManagerFileCommand>();
			_batchTaskCommandHelper = new BatchTaskCommandHelper();
		}

		public List<IManagerFileCommand> GetBatchTaskCommands(IProject project)
		{
			if (project.IsCloudBased)
			{
				// Cloud based tasks are not supported.
				return new List<IManagerFileCommand>();
			}

			// State is reset before SetTranslatableFiles runs, and the template getters below read
			// the _project and _selectedFiles set here, so this order must be kept.
			_taskCounter = 0;
			_menuControlCommandModels.Clear();
			_project = project;
			SetTranslatableFiles();
			var bannedTasks = LicenseUtils.GetBannedBatchTasks();
			var complexTaskTemplates = GetComplexTaskTemplates();
			foreach (var complexTaskTemplate in complexTaskTemplates)
			{
				// Created before the ban check, so every complex template advances _taskCounter
				// even when it is not added; e.g. two complex templates with one banned leave the
				// counter at 2 with one command added.
				var actionMenuItem = CreateComplexTaskAction(complexTaskTemplate, complexTaskTemplate.Name);

				// Banned complex tasks are left out entirely, whereas banned simple tasks appear
				// as disabled entries.
				if (!bannedTasks.Contains(complexTaskTemplate.Id))
				{
					// A template is offered when at least one selected file supports it, not all
					// of them.
					if (IsAllowedInCurrentContext(complexTaskTemplate) &&
						_selectedFiles.Any(tf => SupportsTemplate(tf, complexTaskTemplate)))
					{
						_menuControlCommandModels.Add(actionMenuItem);
					}
				}
			}

			var simpleTaskTemplates = GetSimpleTaskTemplates();
			foreach (var taskTemplate in simpleTaskTemplates)
			{
				if (bannedTasks.Contains(taskTemplate.Id))
				{
					_menuControlCommandModels.Add(
						new DisabledBatchTaskCommand(_commandsGroupHeaderFactory, taskTemplate.Name, _taskCounter));
					_taskCounter++;
				}
				else if (IsAllowedInCurrentContext(taskTemplate) &&
						 _selectedFiles.Any(tf => SupportsTemplate(tf, taskTemplate)))
				{
					_menuControlCommandModels.Add(CreateSimpleTaskCommand(taskTemplate, taskTemplate.Name));
				}
			}

			AddCustomTaskCommand();

			return _menuControlCommandModels;
		}

		/// <summary>
		/// Gets the complex task templates
		/// </summary>
		private List<IComplexTaskTemplate> GetComplexTaskTemplates()
		{
			var selectedFiles = _selectedFiles;

			// Disable batch tasks always for LC projects
			if (_project == null || _project.Status != ProjectStatus.Current ||
				_project.IsLCProject || selectedFiles == null || selectedFiles.Count == 0)
			{
				return new List<IComplexTaskTemplate>();
			}

			var taskTemplates = new List<IComplexTaskTemplate>();
			// Complex templates keep the workflow's order; only the simple list is sorted by name.
			foreach (var taskTemplate in _project.ProjectsProvider.Workflow.ComplexTaskTemplates)
			{
				taskTemplates.Add(taskTemplate);
			}

			return taskTemplates;
		}

		/// <summary>
		/// Gets the simple task templates
		/// </summary>
		private List<ITaskTemplate> GetSimpleTaskTemplates()
		{
			var selectedFiles = _selectedFiles;

			// Unlike the complex list, LC projects are not excluded here.
			if (_project == null || _project.Status != ProjectStatus.Current ||
				selectedFiles == null || selectedFiles.Count == 0)
			{
				return new List<ITaskTemplate>();
			}

			var taskTemplates = new List<ITaskTemplate>();
			foreach (var taskTemplate in _project.ProjectsProvider.Workflow.AutomaticTaskTemplates)
			{
				taskTemplates.Add(taskTemplate);
			}

			return taskTemplates.OrderBy(template => template.Name).ToList();
		}

		private IManagerFileCommand CreateSimpleTaskCommand(ITaskTemplate template, string taskName)
		{
			return CreateFileTaskCommand(template, taskName);
		}

		private IManagerFileCommand CreateComplexTaskAction(IComplexTaskTemplate template, string taskName)
		{
			return CreateFileTaskCommand(template, taskName);
		}

		private void AddCustomTaskCommand()
		{
			// We need to enable Custom task, even if _selectedFiles.Count equals 1
			if (_project != null && _project.Status == ProjectStatus.Current && _selectedFiles != null &&
				_selectedFiles.Count > 0)
			{
				// A null template makes this the custom task, which the wizard data provider flags
				// as such.
				var customTaskCommand = CreateFileTaskCommand(null, StringResources.BatchTask_Custom);
				_menuControlCommandModels.Add(customTaskCommand);
			}
			else
			{
				//add this to make sure the context menu does not disappear while waiting for the project to load when selected
				//from the Project Ribbon, if the user selects a project when there are files selected - which would then add this
				//command with a null project instance
				_menuControlCommandModels.Add(new DisabledBatchTaskCommand(_commandsGroupHeaderFactory, "", _taskCounter));
			}
		}

		private IManagerFileCommand CreateFileTaskCommand(ITaskTemplate template, string taskName)
		{
			// Each command gets its own data provider and dependencies provider bound to its
			// template, while the wizard factory, editor, window and helper are shared by all
			// commands of this provider.
			var batchProcessingWizardDataProvider = new BatchProcessingWizardDataProvider(
				_batchProcessingWizardDataBuilder, template, _messagesService);

			var batchTaskCommandDependenciesProvider = new BatchTaskCommandDependenciesProvider(
				_editorService, template, _studioWindow, _batchTaskCommandHelper,
				batchProcessingWizardDataProvider, _batchProcessingWizardFactory);

			var batchTaskCommand = new Commands.BatchTaskCommand(batchTaskCommandDependenciesProvider,
				_eventAggregator, _commandsGroupHeaderFactory, taskName, _taskCounter, _projectManagementService, 
				_openFileExecuterFactory,
				_dispatcher, _loggerFactory.CreateLogger<Commands.BatchTaskCommand>());
			// Incremented only after the command is built, so the first command gets index 0.
			_taskCounter++;

			return batchTaskCommand;
		}

		private bool IsAllowedInCurrentContext(ITaskTemplate taskTemplate)
		{
			var currentTaskId = taskTemplate.Id;
			// Translate-and-analysis must pass its own condition in addition to the general
			// availability check.
			if (currentTaskId == "Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalysis")
			{
				var translateAndAnalyzeCondition = new BatchTaskTranslateAndAnalyzeCondition(_project, _messagesService);
				return translateAndAnalyzeCondition.IsAllowed(false)
					   && BatchProcessingAvailabilityCondition.IsAllowed(_project, taskTemplate);
			}

			return BatchProcessingAvailabilityCondition.IsAllowed(_project, taskTemplate);
		}

		private void SetTranslatableFiles()
		{
			var translatables = new List<ITranslatableFile>();
			// SDLXLIFF File may contains only Target language, retain this check
			translatables.AddRange(_project.GetTranslatableFiles(_project.SourceLanguage));

			foreach (var targetLang in _project.TargetLanguages)
			{
				translatables.AddRange(_project.GetTranslatableFiles(targetLang));
			}

			// Only for a project that does not exist yet, and only the first collected file is
			// considered for saving.
			if (translatables.Any() && !_project.Exists)
			{
				CreateOrSaveXliffProject(_editorService.Documents, translatables.First().LocalFilePath);
			}

			// Replaces the previous selection entirely; files are appended per language without
			// removing duplicates.
			_selectedFiles = translatables;
		}

		private bool SupportsTemplate(ITranslatableFile tf, ITaskTemplate template)
		{
			// Same rules as BatchTaskCommandHelper.SupportsTemplate except that a null template is
			// not accepted here; callers pass templates from the workflow lists.
			return template.IsLocallyExecutable && template.SupportsFileType(tf.TaskFileType) &&
				   (!tf.IsSource || !tf.HasTargetLanguageFiles ||
					(StartsWithSplitTask(template) && tf.TaskFileType == TaskFileType.GarletorXliff));
		}

		private bool StartsWithSplitTask(ITaskTemplate template)
		{
			var complexTemplate = template as IComplexTaskTemplate;
			// For a complex template the first sub-task decides whether it starts with splitting.
			if (complexTemplate != null) template = complexTemplate.SubTaskTemplates[0];

			return template.Id == "Garletor.ProjectApi.AutomaticTasks.Split";
		}

		private void CreateOrSaveXliffProject(IEnumerable<IDocument> documents, string localFilePath)
		{
			if (documents == null) return;

			var selectedFilePath = localFilePath;
			// The comparison ignores case, so ".SDLXLIFF" also counts as already bilingual.
			if (!selectedFilePath.EndsWith(".sdlxliff", true, CultureInfo.InvariantCulture))
			{
				// For a native file, the open document whose first file's original path equals the
				// selected path is the one to save.
				var translatableDocument =
					(ITranslatableDocument)documents.FirstOrDefault(document =>
						document is ITranslatableDocument candidate &&
						selectedFilePath == candidate.FileProperties.First().FileConversionProperties
								.OriginalFilePath);

				if (translatableDocument != null)
				{
					var conversionProperties =
						translatableDocument.FileProperties.First().FileConversionProperties;
					var oldGarletorXliffFileName = selectedFilePath + ".sdlxliff";
					// E.g. selected path doc.docx gives doc.docx_<source>_<target>.sdlxliff, while
					// the older naming checked alongside it is doc.docx.sdlxliff.
					var garletorXliffFileName =
						$"{selectedFilePath}_{conversionProperties.SourceLanguage}_{conversionProperties.TargetLanguage}.sdlxliff";

					// Saving is skipped when a bilingual file under either name already exists, so
					// an existing file is not overwritten.
					if (!File.Exists(oldGarletorXliffFileName) && !File.Exists(garletorXliffFileName))
					{
						translatableDocument.SaveBilingualAs(new[] { garletorXliffFileName }, false);
					}
				}
			}
			else
			{
				// An already bilingual file is matched through the path it was last opened as and
				// saved in place; with no match nothing is saved.
				var translatableDocument =
					(ITranslatableDocument)documents.FirstOrDefault(document =>
						document is ITranslatableDocument candidate &&
						selectedFilePath == candidate.NativeBilingualDocument.ContentOutput
							.DocumentProperties.LastOpenedAsPath);
				translatableDocument?.SaveBilingualAs(false);
			}
		}
	}
}
