namespace DorneRix.Provider.Model
{
	/// <summary>A placeholder tag kept as a tag in the translation.</summary>
	public class ElementPlaceholder : Element
	{
		public int Anchor { get; set; }

		public string TagContent { get; set; }

		public string TextEquivalent { get; set; }
	}
}
