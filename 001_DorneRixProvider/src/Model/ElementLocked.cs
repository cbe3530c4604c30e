namespace DorneRix.Provider.Model
{
	/// <summary>The start or end of locked content; the elements between belong to it.</summary>
	public class ElementLocked : Element
	{
		public TagType Type { get; set; }
	}
}
