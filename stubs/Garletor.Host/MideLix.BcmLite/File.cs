// Stand-in for BCM-Lite: a file's paragraph units and its skeleton.
using System.Collections.Generic;
using MideLix.BcmLite.Skeleton;

namespace MideLix.BcmLite
{
    public class File
    {
        public FileSkeleton Skeleton { get; set; }

        public List<ParagraphUnit> ParagraphUnits { get; } = new List<ParagraphUnit>();
    }
}
