// Stand-in for the segment comparison library: the comparison of two versions of a segment, as ordered units.
using System.Collections.Generic;

namespace SegmentComparer.Structure
{
    public class ComparisonResult
    {
        public string SegmentId { get; set; }

        public List<ComparisonUnit> ComparisonUnits { get; set; } = new List<ComparisonUnit>();
    }
}
