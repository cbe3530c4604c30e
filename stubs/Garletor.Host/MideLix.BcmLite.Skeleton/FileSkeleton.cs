// Stand-in for BCM-Lite: what a file's segments refer to (here its comment definitions).
using System.Collections.Generic;

namespace MideLix.BcmLite.Skeleton
{
    public class FileSkeleton
    {
        public List<CommentDefinition> CommentDefinitions { get; } = new List<CommentDefinition>();
    }
}
