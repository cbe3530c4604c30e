// Stand-in for the studio's terminology API: one language (index) of a termbase.
namespace Garletor.TranslationResourcesApi.TB
{
    public class DefinitionLanguage
    {
        public DefinitionLanguage(string name, string locale)
        {
            Name = name;
            Locale = locale;
        }

        public string Name { get; }

        public string Locale { get; }
    }
}
