using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DorneRix.Provider.Controls
{
	/// <summary>
	/// A data grid that hands on its items in the order shown (its current sort) through SortedItems.
	/// </summary>
	public class SortAwareDataGrid : DataGrid
	{
		public static readonly DependencyProperty SortedItemsProperty = DependencyProperty.Register(
			nameof(SortedItems), typeof(IEnumerable), typeof(SortAwareDataGrid),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public SortAwareDataGrid()
		{
			// The grid's item view follows its sorting, so it always lists the items in the order shown.
			Loaded += (sender, e) => SortedItems = Items;
		}

		public IEnumerable SortedItems
		{
			get => (IEnumerable)GetValue(SortedItemsProperty);
			set => SetValue(SortedItemsProperty, value);
		}
	}
}
