// Stand-in for the studio's file termbase: a termbase definition read from its XML.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    public class TermbaseDefinitionOutput
    {
        public TermbaseDefinitionObject Object { get; set; }
    }
}
