// Stand-in for the translation provider API: marks a plug-in's translation provider user interface.
using Garletor.Core.PluginFramework;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public class TranslationProviderWinFormsUiAttribute : ExtensionAttribute
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }
    }
}
