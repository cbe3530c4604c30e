using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TermbaseManager.Api
{
	/// <summary>
	/// Termbase management service interface allowing to manipulate termbases registered to the system.
	/// </summary>
	public interface ITermbaseManagementService : IService
	{
		#region Events

		/// <summary>
		/// Event fired when a termbase is opened.
		/// </summary>
		event EventHandler<TermbaseManagementObjectEventArgs> TermbaseOpened;

		/// <summary>
		/// Event fired when a termbase is closed.
		/// </summary>
		event EventHandler<TermbaseManagementObjectEventArgs> TermbaseClosed;

		/// <summary>
		/// Event fired when the currently selected termbase changes.
		/// </summary>
		event EventHandler SelectedTermbaseChanged;

		#endregion

		#region Methods

		/// <summary>
		/// Opens a termbase by converting the provided file path to an URI and searching
		/// for a termbase with the given URI model in the configured termbase storage location.
		/// If not found, registers a new termbase in the storage location and adds the provided file path as a model.
		/// </summary>
		/// <param name="filePath">File path of the termbase to open (as an URI when called by the framework from a shell extension).</param>
		/// <returns><see cref="ITermbaseManagementObject" /> representing the opened termbase.</returns>
		ITermbaseManagementObject OpenFileBasedTermbase(string filePath);

		/// <summary>
		/// Creates a new (unsaved, hence, not added to the <see cref="Termbases"/> collection) file-based termbase.
		/// The file based can be later saved to an URI by calling <see cref="ITermbaseManagementObject.OpenForBrowsing"/>
		/// on the returned management object.
		/// </summary>
		ITermbaseManagementObject CreateFileBasedTermbase();

		/// <summary>
		/// Removes the given <see cref="ITermbaseManagementObject" /> from the storage location.
		/// </summary>
		/// <param name="termbase">Management object to remove from the store.</param>
		/// <returns>True if termbase was removed, false if it was null or could not be removed.</returns>
		bool RemoveTermbase(ITermbaseManagementObject termbase);
		#endregion

		#region Properties

		/// <summary>
		/// Gets all termbases in the configured storage location.
		/// </summary>
		IReadOnlyList<ITermbaseManagementObject> Termbases { get; }

		/// <summary>
		/// Gets or sets the currently selected termbase in the explorer (through the <see cref="TermbaseManagerView"/>).
		/// </summary>
		ITermbaseManagementObject SelectedTermbase { get; set; }

		/// <summary>
		/// Gets the singleton instance of the <see cref="ITermbaseManagerView"/>.
		/// This instance is created internally the first time this property is requested (or the views are shown).
		/// </summary>
		ITermbaseManagerView TermbaseManagerView { get; }

		/// <summary>
		/// Shows the <see cref="TermbaseManagerView"/> (adds it to the dockable window manager and resumes layout).
		/// </summary>
		void SwitchToTermbaseManagerView();

		#endregion
	}
}
