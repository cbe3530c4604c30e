// Stand-in for the language platform's result of importing a translation unit.
namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class ImportResult
    {
    }
}
