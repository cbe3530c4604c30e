using System.Windows;

namespace DorneRix.Provider.Controls
{
	/// <summary>
	/// The data of a numeric up-down value change: the new value.
	/// </summary>
	public class NumericUpDownChangedRoutedEventArgs : RoutedEventArgs
	{
		public NumericUpDownChangedRoutedEventArgs(RoutedEvent routedEvent, double value)
			: base(routedEvent)
		{
			Value = value;
		}

		public double Value { get; }
	}
}
