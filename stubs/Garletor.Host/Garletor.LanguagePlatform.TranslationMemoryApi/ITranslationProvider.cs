// Stand-in for the translation provider API: a translation provider as the studio uses it.
using System;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public interface ITranslationProvider
    {
        Uri Uri { get; }

        string Name { get; }

        ProviderStatusInfo StatusInfo { get; }

        TranslationMethod TranslationMethod { get; }

        bool IsReadOnly { get; }

        bool SupportsTranslation { get; }

        bool SupportsSearchForTranslationUnits { get; }

        bool SupportsTaggedInput { get; }

        bool SupportsLanguageDirection(LanguagePair languageDirection);

        ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection);

        void RefreshStatusInfo();

        string SerializeState();

        void LoadState(string translationProviderState);
    }
}
