// Stand-in for the studio's rule for the "translate and analyze" task: the project needs target languages.
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public class BatchTaskTranslateAndAnalyzeCondition
    {
        private readonly IProject _project;
        private readonly IMessageService _messageService;

        public BatchTaskTranslateAndAnalyzeCondition(IProject project, IMessageService messageService)
        {
            _project = project;
            _messageService = messageService;
        }

        public bool IsAllowed(bool showMessage)
        {
            var allowed = _project.TargetLanguages.Any();
            if (!allowed && showMessage)
            {
                _messageService.ShowInformation("The project has no target languages.");
            }
            return allowed;
        }
    }
}
