// Stand-in for the language platform's import settings (none are read by the callers).
namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class ImportSettings
    {
    }
}
