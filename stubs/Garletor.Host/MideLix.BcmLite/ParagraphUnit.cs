// Stand-in for BCM-Lite: a paragraph's source and target, and their segments paired by segment number.
using System.Collections.Generic;
using System.Linq;

namespace MideLix.BcmLite
{
    public class ParagraphUnit
    {
        public ParagraphUnit(Paragraph source, Paragraph target)
        {
            Source = source;
            Target = target;
        }

        public Paragraph Source { get; }

        public Paragraph Target { get; }

        public IEnumerable<SegmentPair> SegmentPairs =>
            Source.Children.OfType<Segment>().Select(s => new SegmentPair(s,
                Target?.Children.OfType<Segment>().FirstOrDefault(t => t.SegmentNumber == s.SegmentNumber)));
    }
}
