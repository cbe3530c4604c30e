// Stand-in for the studio's file termbase: the wizard that defines a new file termbase.
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard
{
    public interface ICreateFileBasedDialogLauncher
    {
        /// <summary>True when the wizard was finished; the data then holds the path and the definition.</summary>
        bool ShowCreateFileBasedTermbase(CreateFileBasedTermbaseWizardData data);
    }
}
