/*
 * Backs a WPF view: a double-click runs the data context's insert command when it allows it, and a
 * new selection in the list scrolls into view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Languages
{
	public partial class LanguagesSettingsView : UserControl
	{
		public LanguagesSettingsView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}

		private void AvailableLanguage_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			LanguagesSettingsViewModel vm = DataContext as LanguagesSettingsViewModel;
			if (vm != null)
			{
				// A null command makes this comparison false, so nothing runs.
				if (vm.InsertLanguageCommand?.CanExecute(null) == true)
				{
					vm.InsertLanguageCommand.Execute(null);
				}
			}
		}

		private void SelectedLanguagesListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var listBox = sender as ListBox;
			// A cleared selection gives null and is skipped.
			if (listBox != null && listBox.SelectedItem != null)
			{
				listBox.ScrollIntoView(listBox.SelectedItem);
			}
		}
	}
}
