// Stand-in for the studio's file termbase: the create wizard's result: the new termbase's file and definition.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    public class TermbaseDefinitionEditor
    {
        public string FilePath { get; set; }

        public TermbaseDefinitionObject Definition { get; set; } = new TermbaseDefinitionObject();
    }
}
