// Stand-in for the studio's builder of the batch processing wizard's data.
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IBatchProcessingWizardDataBuilder
    {
        IBatchProcessingSharedData TryCreateBatchProcessingWizardData(IProject project, ITranslatableFile[] files, ITaskTemplate template);
    }
}
