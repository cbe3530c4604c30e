using System.Windows;
using System.Windows.Controls;
using DorneRix.Provider.TranslationProvider.ViewModel;

namespace DorneRix.Provider.TranslationProvider.View
{
	/// <summary>
	/// The AI companion's settings: prompts, connections and options (AssistantSettingsViewModel).
	/// </summary>
	public partial class AssistantSettingsWindow : Window
	{
		public AssistantSettingsWindow()
		{
			InitializeComponent();
		}

		/// <summary>The grid's selected rows (not bindable) go to the view model.</summary>
		private void PromptsGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (DataContext is AssistantSettingsViewModel viewModel)
			{
				viewModel.SelectedPromptItems = PromptsGrid.SelectedItems;
			}
		}
	}
}
