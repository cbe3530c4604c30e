// Stand-in for the translation provider API's description of a provider.
namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public class TranslationProviderInfo
    {
        public TranslationMethod TranslationMethod { get; set; }

        public string Name { get; set; }
    }
}
