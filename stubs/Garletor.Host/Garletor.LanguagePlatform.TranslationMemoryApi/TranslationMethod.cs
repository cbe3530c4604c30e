// Stand-in for the translation provider API's kinds of translation a provider gives.
namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
    public enum TranslationMethod
    {
        TranslationMemory,
        MachineTranslation,
        InteractiveTranslation,
        Other
    }
}
