/*
 * Declares a provider that builds shared data for the batch processing wizard from a project and
 * its selected files. It also narrows a selection to the compatible or supported translatable
 * files.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand
{
    public interface IBatchProcessingWizardDataProvider
    {
        IBatchProcessingSharedData GetBatchProcessingWizardData(
            IProject project, IList<IProjectFile> selectedFiles);

        IList<ITranslatableFile> GetCompatibleFiles(
            IList<IProjectFile> selectedFiles);

        IList<ITranslatableFile> GetSupportedFiles(
            IList<IProjectFile> selectedFiles);

        bool IsFileCompatible(IProjectFile file);
    }
}
