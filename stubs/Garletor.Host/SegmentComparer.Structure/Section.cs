// Stand-in for the segment comparison library: a piece of a segment (text or tag) as the comparer sees it.
namespace SegmentComparer.Structure
{
    public abstract class Section
    {
    }
}
