// Stand-in for the language platform's search settings (none are read by the callers).
namespace Garletor.LanguagePlatform.TranslationMemory
{
    public class SearchSettings
    {
    }
}
