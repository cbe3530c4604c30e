#nullable enable
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
	/// <summary>
	/// Gives the concept ids that are passed to the exporter.
	/// </summary>
	public interface ITermbaseConceptsReader
	{
		/// <summary>
		/// Returns the count and a list of concept ids from the specified <paramref name="termbaseFilePath" />.
		/// </summary>
		/// <param name="termbaseFilePath">The source Termbase to read concepts from.</param>
		/// <returns>A tuple containing the total number of concepts and a list for available concept identifiers.</returns>
		(int count, List<int> ids) ReadConcepts(string termbaseFilePath);
	}
}
