using System.Windows;
using DorneRix.Provider.Interfaces;

namespace DorneRix.Provider.TranslationProvider.View
{
	/// <summary>
	/// Lists, edits, saves, deletes and resets the provider JSON files (ManageProvidersViewModel).
	/// </summary>
	public partial class ManageProvidersWindow : Window, IDialogWindow
	{
		public ManageProvidersWindow()
		{
			InitializeComponent();
		}
	}
}
