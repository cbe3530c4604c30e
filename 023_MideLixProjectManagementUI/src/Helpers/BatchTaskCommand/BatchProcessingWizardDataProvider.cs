/*
 * Decides which selected project files a batch task can run on and builds the wizard data for that
 * task. GetBatchProcessingWizardData calls GetSupportedFiles, which narrows the selection through
 * GetCompatibleFiles and IsFileCompatible, applies the template's file filter and may ask the user
 * whether to continue without the unsupported files. The remaining files go to the wizard data
 * builder together with the template held since construction.
 */
namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
	using System.Collections.Generic;
	using System.Linq;

	using Garletor.Platform.Interfaces.UI;
	using Garletor.ProjectApi;
	using Garletor.TranslationStudio.Api.ProjectManagement;
	using Garletor.Desktop.Platform.Services;
	using Garletor.TranslationStudio.Common.Interfaces;
	using Interfaces.Helpers.BatchCommand;

	public class BatchProcessingWizardDataProvider : IBatchProcessingWizardDataProvider
	{
		private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
		private readonly ITaskTemplate _template;
		private readonly IMessageService _messageService;

		public BatchProcessingWizardDataProvider(
			IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder,
			ITaskTemplate template,
			IMessageService messageService)
		{
			_batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
			_template = template;
			_messageService = messageService;
		}

		public IBatchProcessingSharedData GetBatchProcessingWizardData(IProject project, IList<IProjectFile> selectedFiles)
		{
			var supportedFiles = GetSupportedFiles(selectedFiles);
			// Null here means no file passed the filter and the user has already been told so.
			if (supportedFiles == null) return null;

			var wizardData = _batchProcessingWizardDataBuilder.TryCreateBatchProcessingWizardData(
				project, supportedFiles.ToArray(), _template);
			if (wizardData == null) return null;

			wizardData.TaskTemplate = _template;
			// A null template marks the custom task, so the data is flagged as custom exactly when
			// no template was given.
			wizardData.CustomTaskTemplate = _template == null;

			return wizardData;
		}

		public IList<ITranslatableFile> GetSupportedFiles(IList<IProjectFile> selectedFiles)
		{
			var compatibleFiles = GetCompatibleFiles(selectedFiles);
			// An empty compatible set returns an empty list, not null, so the caller still goes on
			// to the builder with no files.
			if (compatibleFiles == null || compatibleFiles.Count == 0) return new List<ITranslatableFile>();

			ITaskTemplateFileFilter filter = null;
			if (_template != null) filter = _template as ITaskTemplateFileFilter;

			// Taken before filtering; e.g. 5 compatible files of which the filter keeps 3 gives 5
			// > 3, which triggers the question below.
			var totalCount = compatibleFiles.Count;
			if (filter != null)
			{
				compatibleFiles = compatibleFiles.Where(file => filter.SupportsFile(file)).ToList();
			}
			if (compatibleFiles.Count == 0)
			{
				_messageService.ShowInformation(StringResources.FileTaskAction_NoSupportedFiles);
				return null;
			}

			if (totalCount > compatibleFiles.Count &&
				_messageService.AskYesNoQuestion(StringResources.FileTaskAction_SomeUnsupportedFiles) == Buttons.No)
			{
				return new List<ITranslatableFile>();
			}

			return compatibleFiles;
		}

		public IList<ITranslatableFile> GetCompatibleFiles(IList<IProjectFile> selectedFiles)
		{
			// All or nothing: one incompatible file in the selection makes the whole result empty.
			if (selectedFiles != null && selectedFiles.Any() && selectedFiles.All(IsFileCompatible))
			{
				return selectedFiles.Cast<ITranslatableFile>().ToList();
			}

			return new List<ITranslatableFile>();
		}

		public bool IsFileCompatible(IProjectFile file)
		{
			if (!file.Project.Exists) return false;

			var file2 = file as ITranslatableFile;
			if (file2 == null) return false;

			var mergeState = file2.MergedFile;
			// A file belonging to a merged file whose state is Merged is rejected, and a merged
			// file itself is accepted only when its own state is Merged.
			if (mergeState != null && mergeState.MergeState == MergeState.Merged) return false;

			var mergedFile = file2 as IMergedTranslatableFile;
			if (mergedFile != null && mergedFile.MergeState != MergeState.Merged) return false;

			return true;
		}
	}
}
