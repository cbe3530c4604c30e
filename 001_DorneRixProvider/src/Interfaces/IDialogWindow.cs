namespace DorneRix.Provider.Interfaces
{
	/// <summary>
	/// The dialog a view model closes by setting its result (a window shown with ShowDialog).
	/// </summary>
	public interface IDialogWindow
	{
		bool? DialogResult { get; set; }
	}
}
