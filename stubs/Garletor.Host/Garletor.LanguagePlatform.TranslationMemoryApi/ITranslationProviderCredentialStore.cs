// Stand-in for the translation provider API: the studio's credential store, keyed by provider URI.
using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public interface ITranslationProviderCredentialStore
    {
        TranslationProviderCredential GetCredential(Uri uri);

        void AddCredential(Uri uri, TranslationProviderCredential credential);

        void RemoveCredential(Uri uri);
    }
}
