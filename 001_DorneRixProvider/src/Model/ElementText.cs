/*
 * A run of plain text, escaped when ElementXml renders it.
 */
namespace DorneRix.Provider.Model
{
	public class ElementText : Element
	{
		public string Text { get; set; }
	}
}
