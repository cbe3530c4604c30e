// Stand-in for BCM-Lite: a piece of a document (a segment pair's source and target content) with its languages and the
// file's skeleton.
using MideLix.BcmLite.Skeleton;

namespace MideLix.BcmLite
{
    public class DocumentFragment
    {
        public string SourceLanguageCode { get; set; }

        public string TargetLanguageCode { get; set; }

        public MarkupData SourceContent { get; set; }

        public MarkupData TargetContent { get; set; }

        public FileSkeleton Skeleton { get; set; }
    }
}
