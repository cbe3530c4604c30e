namespace DorneRix.Provider.Model
{
	/// <summary>
	/// A tag's name in the XML sent to the model and the segment item it stands for, so that the item can be put
	/// back where the translation names it.
	/// </summary>
	public class LiteTagMapping
	{
		public string Id { get; set; }

		public object MarkupData { get; set; }
	}
}
