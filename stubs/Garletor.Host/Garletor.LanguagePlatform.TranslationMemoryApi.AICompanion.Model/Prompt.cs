// Stand-in for the AI companion API's prompt as the editor lists and selects it.
namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
    public class Prompt
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
