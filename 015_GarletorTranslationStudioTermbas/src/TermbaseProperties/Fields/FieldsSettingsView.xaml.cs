using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Fields
{
	public partial class FieldsSettingsView : UserControl
	{
		public FieldsSettingsView()
		{
			InitializeComponent();
			// The type column offers the field types of the view model.
			DataContextChanged += (sender, e) =>
			{
				if (e.NewValue is FieldsSettingsViewModel vm && FieldsGrid.Columns[1] is DataGridComboBoxColumn types)
				{
					types.ItemsSource = vm.FieldTypes;
				}
			};
			// Leaving a name cell tells the view model, which turns the placeholder into a field.
			FieldsGrid.CellEditEnding += (sender, e) =>
			{
				if (DataContext is FieldsSettingsViewModel vm && vm.FieldNameLostFocusCommand.CanExecute(e.Row.Item))
				{
					Dispatcher.BeginInvoke(new System.Action(() => vm.FieldNameLostFocusCommand.Execute(e.Row.Item)));
				}
			};
		}
	}
}
