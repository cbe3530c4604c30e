using System.Windows;
using DorneRix.Provider.Interfaces;
using DorneRix.Provider.TranslationProvider.ViewModel;

namespace DorneRix.Provider.TranslationProvider.View
{
	/// <summary>
	/// Adds or edits a connection (AppendModelViewModel).
	/// </summary>
	public partial class AppendModelWindow : Window, IDialogWindow
	{
		public AppendModelWindow()
		{
			InitializeComponent();
			Loaded += (sender, e) => ApiKeyBox.Password = (DataContext as AppendModelViewModel)?.ApiKey ?? string.Empty;
		}

		/// <summary>A password box's text is not bindable: it goes to the view model as typed.</summary>
		private void ApiKeyBox_PasswordChanged(object sender, RoutedEventArgs e)
		{
			if (DataContext is AppendModelViewModel viewModel)
			{
				viewModel.ApiKey = ApiKeyBox.Password;
			}
		}
	}
}
