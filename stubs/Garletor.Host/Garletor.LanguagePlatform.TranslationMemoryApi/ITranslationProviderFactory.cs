// Stand-in for the translation provider API: creates a provider from its URI, saved state and the credential store.
using System;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public interface ITranslationProviderFactory
    {
        bool SupportsTranslationProviderUri(Uri translationProviderUri);

        ITranslationProvider CreateTranslationProvider(Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);

        TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState);
    }
}
