// Stand-in for the studio's builder of the batch processing wizard's data.
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public class BatchProcessingWizardDataBuilder : IBatchProcessingWizardDataBuilder
    {
        public IBatchProcessingSharedData TryCreateBatchProcessingWizardData(IProject project, ITranslatableFile[] files, ITaskTemplate template) =>
            files.Length == 0 ? null : new Data { Project = project, Files = files, TaskTemplate = template };

        private sealed class Data : IBatchProcessingSharedData
        {
            public IProject Project { get; set; }

            public ITranslatableFile[] Files { get; set; }

            public ITaskTemplate TaskTemplate { get; set; }

            public bool CustomTaskTemplate { get; set; }
        }
    }
}
