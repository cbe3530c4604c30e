// Stand-in for the segment comparison library: a text section.
namespace SegmentComparer.Structure
{
    public class Text : Section
    {
        public string Value { get; set; }
    }
}
