/*
 * Contract for showing the export-terms wizard with prepared data, returning a bool.
 */
namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard
{
	public interface IExportTermsDialogLauncher
	{
		bool ShowExportTermsWizard(Data.ExportTermsWizardData data);
	}
}
