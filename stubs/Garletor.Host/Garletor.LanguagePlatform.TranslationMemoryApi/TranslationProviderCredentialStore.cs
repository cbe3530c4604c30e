// Stand-in for the studio's credential store (a host service): the credentials in memory, keyed by the URI's text.
using System;
using System.Collections.Generic;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public class TranslationProviderCredentialStore : ITranslationProviderCredentialStore
    {
        private readonly Dictionary<string, TranslationProviderCredential> _credentials = new Dictionary<string, TranslationProviderCredential>();

        public TranslationProviderCredential GetCredential(Uri uri)
        {
            return _credentials.TryGetValue(uri.ToString(), out var credential) ? credential : null;
        }

        public void AddCredential(Uri uri, TranslationProviderCredential credential)
        {
            _credentials[uri.ToString()] = credential;
        }

        public void RemoveCredential(Uri uri)
        {
            _credentials.Remove(uri.ToString());
        }
    }
}
