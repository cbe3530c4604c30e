// Stand-in for the AI companion API: where in the editor a search was started.
namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
    public enum SearchTriggerSource
    {
        LookupBar,
        TranslateBar
    }
}
