using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	/// <summary>
	/// Starts the migration wizard for Drarovex termbases.
	/// </summary>
	internal class MigrateDrarovexTermbaseAction : AbstractAction
	{
		private readonly ITermbaseMigrationWizardWizardFactory _wizardFactory;
		public MigrateDrarovexTermbaseAction(ITermbaseMigrationWizardWizardFactory wizardFactory)
		{
			_wizardFactory = wizardFactory;
			// Disabled at construction and never enabled again in this class, so Execute runs only
			// if something else sets Enabled.
			Enabled = false;
		}
		public override void Execute()
		{
			// Same wizard as the MultiTerm migration, set up with Drarovex titles and file filter.
			var wizardData = new TermbaseMigrationWizardData
			{
				Title = StringResources.MigrateDrarovexTermbaseWizard_Title,
				TermbaseSelectionPageDescription = StringResources.SelectDrarovexTermbase_Description,
				TermbaseSelectionTitle = StringResources.SelectDrarovexTermbase,
				FileFilter = StringResources.DrarovexTermbaseFilter
			};
			var wizard = _wizardFactory.CreateWizard(wizardData);
			wizard.ShowDialog();
		}
	}
}
