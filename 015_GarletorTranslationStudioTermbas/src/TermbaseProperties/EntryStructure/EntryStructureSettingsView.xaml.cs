using System.Windows;
using System.Windows.Controls;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.EntryDefinition;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure
{
	public partial class EntryStructureSettingsView : UserControl
	{
		public EntryStructureSettingsView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A tree view's selection cannot be bound, so it is handed to the view model here.
		/// </summary>
		private void StructureTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (DataContext is EntryStructureSettingsViewModel vm)
			{
				vm.SelectedNode = e.NewValue as Node;
			}
		}
	}
}
