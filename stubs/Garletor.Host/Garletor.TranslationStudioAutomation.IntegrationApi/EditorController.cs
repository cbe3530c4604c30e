// Stand-in for the studio's editor controller: here only its term recognition results.
namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    public class EditorController
    {
        public TermRecognitionResultsController TermRecognitionResultsController { get; } = new TermRecognitionResultsController();
    }
}
