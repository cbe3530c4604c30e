namespace DorneRix.Provider.Model
{
	/// <summary>The opening or closing tag of a tag pair, with the file's markup of that tag.</summary>
	public class ElementTagPair : Element
	{
		public TagType Type { get; set; }

		public string TagContent { get; set; }
	}
}
