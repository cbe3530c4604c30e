/*
 * Signature for handlers of numeric up/down value change routed events.
 */
namespace DorneRix.Provider.Controls
{
	#region NumericUpDownChangedRoutedEventHandler
	public delegate void NumericUpDownChangedRoutedEventHandler(object sender, NumericUpDownChangedRoutedEventArgs args);
	#endregion
}
