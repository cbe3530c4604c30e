using System;
using System.Windows.Forms;

namespace Filters.UI.Common.AdministrationUI
{
	/// <summary>
	/// Specifies identifiers to indicate which button was pressed
	/// </summary>
	[Flags]
	public enum Buttons
	{
		OK = 1,

		Cancel = 2,

		/// <summary>
		/// Equals OK | Cancel (1 | 2). There is no zero member, so default(Buttons) matches no
		/// named value.
		/// </summary>
		OKCancel = 3
	}


	/// <summary>
	/// Represents the method that handles button click events.
	/// </summary>
	public delegate void ButtonClickEventHandler(Button sender, Buttons buttonType);
}
