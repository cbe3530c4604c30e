/*
 * Runs the termbase migration wizard for MultiTerm termbases. Execute fills
 * TermbaseMigrationWizardData with MultiTerm title, selection-page text and file filter, asks the
 * factory for a fresh wizard, and shows it modally.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	internal class MigrateMultiTermTermbaseAction : AbstractAction
	{
		private readonly ITermbaseMigrationWizardWizardFactory _wizardFactory;
		public MigrateMultiTermTermbaseAction(ITermbaseMigrationWizardWizardFactory wizardLauncher)
		{
			_wizardFactory = wizardLauncher;
		}
		public override void Execute()
		{
			var wizardData = new TermbaseMigrationWizardData
			{
				Title = StringResources.MigrateMultiTermTermbase_WizardTitle,
				TermbaseSelectionPageDescription = StringResources.SelectMultiTermTermbase_Description,
				TermbaseSelectionTitle = StringResources.SelectMultiTermTermbase,
				FileFilter = StringResources.MultiTermTermbaseFilter
			};
			// A new wizard is built on every execution, so no state carries over between runs.
			var wizard = _wizardFactory.CreateWizard(wizardData);
			// This blocks until the wizard closes; its result is not inspected.
			wizard.ShowDialog();

		}
	}
}
