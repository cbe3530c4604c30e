// Stand-in for the studio platform's data of the batch processing wizard.
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public interface IBatchProcessingSharedData
    {
        IProject Project { get; }

        ITranslatableFile[] Files { get; }

        ITaskTemplate TaskTemplate { get; set; }

        bool CustomTaskTemplate { get; set; }
    }
}
