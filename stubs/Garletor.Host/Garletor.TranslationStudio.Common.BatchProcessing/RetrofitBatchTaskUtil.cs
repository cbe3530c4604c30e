// Stand-in for the studio's helper of the retrofit task: its alignment is reviewed in the editor.
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public static class RetrofitBatchTaskUtil
    {
        public const string RetrofitTaskId = "Garletor.ProjectApi.AutomaticTasks.Retrofit";

        public static bool RequireAlignmentReview(IBatchProcessingSharedData data) => data?.TaskTemplate?.Id == RetrofitTaskId;
    }
}
