// Stand-in for the studio's file termbase: what the create wizard fills in.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    public class CreateFileBasedTermbaseWizardData
    {
        public string Path { get; set; }

        public TermbaseDefinitionEditor TermbaseDefinitionEditor { get; set; }
    }
}
