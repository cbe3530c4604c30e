// Stand-in for the AI companion API's connection as the editor lists and selects it.
namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
    public class Connection
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
