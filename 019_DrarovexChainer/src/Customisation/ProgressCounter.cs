/*
 * Abstracts a progress display backed by a WinForms control, with a maximum and a current value
 * that Increment advances.
 */
namespace Drarovex.Chainer.Customisation
{
	public interface ProgressCounter
	{
		[System.ComponentModel.Browsable(false)]
		System.Windows.Forms.Control CounterControl
		{
			get;
		}
		int Maximum
		{
			get;
			set;
		}
		int Value
		{
			get;
			set;
		}
		void AddToContainer(System.Windows.Forms.Control container);
		void Increment(int n);
	}
}
