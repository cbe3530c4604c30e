// Stand-in for the segment comparison library: a run of sections that are unchanged, deleted or inserted.
using System.Collections.Generic;

namespace SegmentComparer.Structure
{
    public class ComparisonUnit
    {
        public enum ComparisonType
        {
            Unchanged,
            Deleted,
            Inserted
        }

        public ComparisonType Type { get; set; }

        public List<Section> Sections { get; set; } = new List<Section>();
    }
}
