#nullable enable
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage
{
	/// <summary>
	/// Writes chosen concepts to a temporary file, which a relocator later copies to its
	/// destination.
	/// </summary>
	public interface IConceptsExporter
	{
		/// <summary>
		/// Export the identified concept entries to a temporary location.
		/// </summary>
		/// <param name="termbaseFilePath">The termbase to export from.</param>
		/// <param name="conceptIds">The list of concept identifiers to export.</param>
		/// <param name="isCancellationRequested">Optional method that indicates if the task should be canceled.</param>
		void Export(string termbaseFilePath, List<int> conceptIds, Func<bool>? isCancellationRequested = null);
	}
}
