namespace Filters.UI.Common
{
	/// <summary>
	/// An item of a combo box that shows a text for a value.
	/// </summary>
	public class ComboboxItem<T>
	{
		public ComboboxItem(T value, string text)
		{
			Value = value;
			Text = text;
		}

		public T Value { get; }

		public string Text { get; }

		public override string ToString()
		{
			return Text;
		}
	}
}
