// Stand-in for the translation provider API: the user interface that adds (Browse) and edits a provider.
using System;
using System.Windows.Forms;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public interface ITranslationProviderWinFormsUI
    {
        string TypeName { get; }

        string TypeDescription { get; }

        bool SupportsEditing { get; }

        bool SupportsTranslationProviderUri(Uri translationProviderUri);

        ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);

        bool Edit(IWin32Window owner, ITranslationProvider translationProvider, LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore);

        TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri, string translationProviderState);

        bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri, string translationProviderState, ITranslationProviderCredentialStore credentialStore);
    }
}
