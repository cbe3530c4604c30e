// Stand-in for the AI companion API: marks a plug-in's AI companion factory.
using Garletor.Core.PluginFramework;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion
{
    public class AICompanionFactoryAttribute : ExtensionAttribute
    {
        public string Id { get; set; }
    }
}
