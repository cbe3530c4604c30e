/*
 * Stateless checks used while building batch task commands: matching open documents to a project,
 * deciding whether a file suits a task template, and whether custom task sequences are allowed for
 * a project.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Licensing;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
	public class BatchTaskCommandHelper : IBatchTaskCommandHelper
	{
		public bool IsMatchingDocument(IDocument document, Guid projectId, IList<ITranslatableDocumentDescriptor> documentDescriptors)
		{
			var translatableDocument = document as ITranslatableDocument;
			// Besides returning true, the matching document's descriptor is appended to the
			// caller's list, so repeated calls collect every match.
			if (translatableDocument != null && translatableDocument.Descriptor.Project.Guid == projectId)
			{
				documentDescriptors.Add(translatableDocument.Descriptor);
				return true;
			}

			return false;
		}

		public bool SupportsTemplate(ITranslatableFile tf, ITaskTemplate template)
		{
			// Order of rules: a null template (the custom task) accepts every file; otherwise the
			// template must run locally and support the file type, then non-source files and
			// source files without targets pass, and a source file with targets passes only as a
			// GarletorXliff file under a template that starts with the split task.
			if (template == null)
			{
				return true;
			}

			if (!template.IsLocallyExecutable || !template.SupportsFileType(tf.TaskFileType)) return false;

			if (!tf.IsSource) return true;

			if (!tf.HasTargetLanguageFiles) return true;

			return StartsWithSplitTask(template) && tf.TaskFileType == TaskFileType.GarletorXliff;
		}


		bool StartsWithSplitTask(ITaskTemplate template)
		{
			var complexTemplate = template as IComplexTaskTemplate;
			// For a complex template only its first sub-task decides.
			if (complexTemplate != null) template = complexTemplate.SubTaskTemplates[0];

			return template.Id == "Garletor.ProjectApi.AutomaticTasks.Split";
		}

		public bool IsCustomTaskSequencesEnabled(IProject project)
		{
			return project != null && BatchProcessingAvailabilityCondition.IsAllowed(new[] { project }) &&
				   LicenseUtils.AllowCustomTaskSequences;
		}

		public bool RequireAlignmentReview(IBatchProcessingSharedData data)
		{
			return RetrofitBatchTaskUtil.RequireAlignmentReview(data);
		}
	}
}
