// Stand-in for BCM-Lite: a source segment and the target segment of the same number.
namespace MideLix.BcmLite
{
    public class SegmentPair
    {
        public SegmentPair(Segment source, Segment target)
        {
            Source = source;
            Target = target;
        }

        public Segment Source { get; }

        public Segment Target { get; }
    }
}
