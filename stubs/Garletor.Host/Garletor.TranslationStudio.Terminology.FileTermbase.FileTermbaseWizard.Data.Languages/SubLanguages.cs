// Stand-in for the studio's language lists: here a language is named by its culture code, so the list holds none.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.Languages
{
    public enum SubLanguages
    {
        None
    }
}
