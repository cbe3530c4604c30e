using MideLix.BcmLite;

namespace DorneRix.Provider.Model
{
	/// <summary>A BCM-Lite segment with its plain text, its XML and whether it holds tags or locked content.</summary>
	public class SegmentExtractionResult
	{
		public Segment Segment { get; set; }

		public string Text { get; set; }

		public string Xml { get; set; }

		public bool HasXmlTags { get; set; }

		public bool HasLockedTags { get; set; }
	}
}
