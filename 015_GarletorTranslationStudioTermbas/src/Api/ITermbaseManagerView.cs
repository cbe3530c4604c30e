namespace Garletor.TranslationStudio.TermbaseManager.Api
{
	/// <summary>
	/// The main termbase manager view containing the explorer tree and settings control.
	/// </summary>
	public interface ITermbaseManagerView
	{
		/// <summary>
		/// Gets the termbase explorer service.
		/// </summary>
		ITermbaseExplorer TermbaseExplorer { get; }

		/// <summary>
		/// Refreshes the explorer tree and the settings UI.
		/// </summary>
		void Refresh();
	}
}
