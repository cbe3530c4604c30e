namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard
{
	/// <summary>
	/// Started by the import action only for existing file-based termbases.
	/// </summary>
	public interface IImportTermsDialogLauncher
	{
		/// <summary>
		/// Launches the Import Terms wizard for the specified termbase.
		/// </summary>
		/// <param name="data">The import terms wizard data.</param>
		bool ShowImportTermsWizard(Data.ImportTermsWizardData data);
	}
}
