using MideLix.BcmLite;

namespace DorneRix.Provider.Model
{
	/// <summary>One translated unit of a companion search: the updated segment and the unit's comment.</summary>
	public class TranslationItemResult
	{
		public Segment Segment { get; set; }

		public string Comment { get; set; }
	}
}
