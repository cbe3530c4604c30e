namespace DorneRix.Provider.Controls
{
	/// <summary>
	/// Determines on which side the 'Cancel' and 'OK' buttons will be aligned in the custom message box.
	/// </summary>
	public enum ButtonsAlignment
	{
		/// <summary>
		/// Buttons aligned on the left side.
		/// </summary>
		Left,
		/// <summary>
		/// Buttons aligned on the right side.
		/// </summary>
		Right
	}
}
