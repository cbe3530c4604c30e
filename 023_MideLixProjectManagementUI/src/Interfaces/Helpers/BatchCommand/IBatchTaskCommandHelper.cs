/*
 * Declares checks for batch task commands: whether an editor document matches a project and its
 * descriptors, whether a file supports a template, whether custom task sequences are enabled, and
 * whether alignment review is needed.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    public interface IBatchTaskCommandHelper
    {
        bool IsMatchingDocument(IDocument document, Guid projectId, IList<ITranslatableDocumentDescriptor> documentDescriptors);

        bool SupportsTemplate(ITranslatableFile tf, ITaskTemplate template);

        bool IsCustomTaskSequencesEnabled(IProject project);

        bool RequireAlignmentReview(IBatchProcessingSharedData data);
    }
}
