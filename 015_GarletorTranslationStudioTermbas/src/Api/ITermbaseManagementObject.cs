using System;
using System.Collections.Generic;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.TermbaseManager.Api
{
	/// <summary>
	/// Provides management/control functions for a particular termbase managed by the <see cref="ITermbaseManagementService"/>.
	/// </summary>
	public interface ITermbaseManagementObject
	{
		/// <summary>
		/// Gets the URI for the <see cref="ITerminologyProvider"/> implemented by the <see cref="TerminologyProvider"/>.
		/// </summary>
		Uri Uri { get; }

		/// <summary>
		/// Gets the name of the managed termbase.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets a description for the managed termbase.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets the file path (if file-based) for the managed termbase.
		/// </summary>
		string FilePath { get; }

		/// <summary>
		/// Gets an array of language codes in the managed termbase.
		/// </summary>
		IReadOnlyList<string> Languages { get; }

		/// <summary>
		/// Gets the <see cref="ITerminologyProvider"/> associated with the managed termbase.
		/// Instantiates the <see cref="ITerminologyProvider"/> if needed.
		/// </summary>
		ITerminologyProvider TerminologyProvider { get; }

		/// <summary>
		/// Opens the <see cref="ITerminologyProvider"/> associated with the managed termbase for browsing and modification.
		/// </summary>
		void OpenForBrowsing();

		/// <summary>
		/// Closes the <see cref="ITerminologyProvider"/> associated with the managed termbase.
		/// </summary>
		void Close();

		/// <summary>
		/// Checks if the termbase provider can be opened for browsing.
		/// </summary>
		/// <returns>True if can be opened.</returns>
		bool CanOpen();

		/// <summary>
		/// Checks if the termbase can be removed.
		/// </summary>
		/// <remarks>
		/// For non file-based termbase providers this is always true.
		/// For file-based termbase providers, removal is only supported for unsaved (not yet saved to a file) providers.
		/// </remarks>
		bool CanRemove();
	}
}
