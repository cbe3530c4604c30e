/*
 * Contract that builds a wizard bound to the given migration data; both migration actions call it
 * once per run.
 */
#nullable enable
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
    internal interface ITermbaseMigrationWizardWizardFactory
    {
        IWizard<TermbaseMigrationWizardData> CreateWizard(TermbaseMigrationWizardData data);
    }
}
