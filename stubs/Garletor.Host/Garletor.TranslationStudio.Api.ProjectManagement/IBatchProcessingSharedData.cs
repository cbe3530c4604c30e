// Stand-in for the studio platform's data of the batch processing wizard.
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IBatchProcessingSharedData : ISharedWizardData
    {
        IProject Project { get; }

        ITranslatableFile[] Files { get; }

        ITaskTemplate TaskTemplate { get; set; }

        bool CustomTaskTemplate { get; set; }
    }
}
