// Stand-in for the editor's term recognition result (no member is read here).
namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults
{
    public class TermRecognitionResult
    {
    }
}
