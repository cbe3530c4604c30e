using System;

namespace Garletor.TranslationStudio.TermbaseManager.Api
{
	/// <summary>
	/// Termbase explorer service interface for managing termbases registered to the system.
	/// </summary>
	public interface ITermbaseExplorer
	{
		/// <summary>
		/// Event fired when a node in the explorer tree changes.
		/// </summary>
		event EventHandler SelectedNodeChanged;

		/// <summary>
		/// Gets or sets the <see cref="ITermbaseManagementObject"/> that corresponds to the currently selected node in the explorer.
		/// </summary>
		ITermbaseManagementObject SelectedManagementObject
		{
			// Setting this changes the selected node, which raises SelectedNodeChanged.
			get; set;
		}

		/// <summary>
		/// Refreshes the explorer tree, updating UI node states any new termbases.
		/// Not needed to call this method when a termbase open or closed state changes.
		/// </summary>
		void RefreshTree();
	}
}
