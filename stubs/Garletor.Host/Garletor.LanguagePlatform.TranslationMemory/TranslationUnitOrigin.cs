// Stand-in for the language platform's origin of a translation unit.
namespace Garletor.LanguagePlatform.TranslationMemory
{
    public enum TranslationUnitOrigin
    {
        Unknown,
        TM,
        MachineTranslation,
        Nmt
    }
}
