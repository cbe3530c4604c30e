namespace DorneRix.Provider.Model
{
	/// <summary>
	/// One piece of a segment as the visitors list it: text, a tag pair's opening or closing tag, a placeholder,
	/// or the start or end of locked content.
	/// </summary>
	public abstract class Element
	{
		public enum TagType
		{
			TagOpen,
			TagClose
		}

		/// <summary>The tag's id in the segment.</summary>
		public string TagId { get; set; }

		/// <summary>The tag's name in the XML sent to the model, and the id of its tag mapping.</summary>
		public string TagMappingId { get; set; }
	}
}
