// Stand-in for the AI companion API: creates a plug-in's AI companion.
namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion
{
    public interface IAICompanionFactory
    {
        IAICompanion GetAICompanion();
    }
}
