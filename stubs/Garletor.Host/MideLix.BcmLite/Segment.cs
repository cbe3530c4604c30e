// Stand-in for BCM-Lite: a segment's content with its number and state.
namespace MideLix.BcmLite
{
    public class Segment : MarkupDataContainer
    {
        public Segment(string segmentNumber)
        {
            SegmentNumber = segmentNumber;
        }

        public string SegmentNumber { get; }

        public ConfirmationLevel ConfirmationLevel { get; set; }

        public bool IsLocked { get; set; }

        public TranslationOrigin TranslationOrigin { get; set; }
    }
}
