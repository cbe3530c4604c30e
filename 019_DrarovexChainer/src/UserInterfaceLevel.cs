namespace Drarovex.Chainer
{
	/// <summary>
	/// Identifies which types of UI can exist in an installation.
	/// </summary>
	public enum UserInterfaceLevel
	{
		/// <summary>
		/// Ordered from least to most UI; each later level is expected to include what earlier
		/// levels show.
		/// </summary>
		None,
		FatalErrors,
		NonFatalErrors,
		Outcome,
		Progress,
		All,
		/// <summary>
		/// All, with the steps of every workflow listed in the window.
		/// </summary>
		FullDetails,
		/// <summary>
		/// All, without the "please wait" text at each step.
		/// </summary>
		NoDetails
	}
}
