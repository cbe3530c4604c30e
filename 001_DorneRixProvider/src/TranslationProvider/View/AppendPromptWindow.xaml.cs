using System.Windows;
using DorneRix.Provider.TranslationProvider.ViewModel;

namespace DorneRix.Provider.TranslationProvider.View
{
	/// <summary>
	/// Adds or edits a prompt (AppendPromptViewModel), with a preview of the prompt sent to the model.
	/// </summary>
	public partial class AppendPromptWindow : Window
	{
		public AppendPromptWindow(AppendPromptViewModel viewModel, Window owner = null)
		{
			InitializeComponent();
			DataContext = viewModel;
			if (owner != null)
			{
				Owner = owner;
			}
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}
	}
}
