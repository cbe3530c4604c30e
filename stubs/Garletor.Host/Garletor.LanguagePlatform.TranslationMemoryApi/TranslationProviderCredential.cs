// Stand-in for the translation provider API's stored credential of a provider.
namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public class TranslationProviderCredential
    {
        public TranslationProviderCredential(string credential, bool persist)
        {
            Credential = credential;
            Persist = persist;
        }

        public string Credential { get; }

        public bool Persist { get; }
    }
}
