#nullable enable
namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
	/// <summary>
	/// Second step of export: moves the temporary export file to the directory the user chose.
	/// </summary>
	public interface IExportFileRelocator
	{
		/// <summary>
		/// Copy an export file to a destination.
		/// </summary>
		/// <param name="termbaseFilePath">The source Termbase used to generate the termbase export (used for the file name stem).</param>
		/// <param name="outputFilePath">The file name and path to save the final export to. (the directory is used, the file name is ignored)</param>
		/// <returns>The file length</returns>
		long Relocate(string termbaseFilePath, string outputFilePath);
	}
}
