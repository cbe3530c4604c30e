namespace DorneRix.Provider.Model
{
	/// <summary>A placeholder without an id: sent and rebuilt as its text equivalent.</summary>
	public class ElementGenericPlaceholder : Element
	{
		public string TextEquivalent { get; set; }
	}
}
