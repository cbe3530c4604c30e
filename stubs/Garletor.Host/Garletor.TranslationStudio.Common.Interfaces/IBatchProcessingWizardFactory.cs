// Stand-in for the studio's factory of the batch processing wizard.
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Interfaces
{
    public interface IBatchProcessingWizardFactory
    {
        IWizard<IBatchProcessingSharedData> CreateBatchProcessingWizard(IBatchProcessingSharedData data);
    }
}
